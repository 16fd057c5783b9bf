/*
 * Exposes each synchronous operation of TElCustomFileSystemAdapter as a Task-returning extension
 * method, so callers can await file and directory work instead of blocking. Every method passes
 * the original call to Task.Run, so the call runs on a thread-pool thread. Its result, or any
 * exception it throws, comes back through the returned task. Out and ref parameters of the
 * underlying calls are replaced by SBTypes.ByRefParam wrappers, and the background call writes
 * their m_Value field. Those values are therefore only meaningful once the task has completed. No
 * locking is added, so overlapping calls on one adapter run concurrently.
 */
using System;
using System.Threading.Tasks;
using SBUtils;
using System.Security.Cryptography.X509Certificates;
using SBX509;
using SBX520Common;
using SBSocket;
using SBConstants;
using System.IO;

namespace SBCustomFSAdapter.Async
{
	/// <summary>
	/// Holds no state of its own; the adapter passed as obj carries all state, and each lambda
	/// captures obj and the arguments as they were at call time.
	/// </summary>
	public static class TElCustomFileSystemAdapter_AsyncExtensions
	{
		/// <summary>
		/// A null obj does not fail at this call; the NullReferenceException is raised inside the
		/// task and surfaces when the task is awaited. The same holds for every method below.
		/// </summary>
		public static System.Threading.Tasks.Task<SBCustomFSAdapter.TElCustomFileSystemAdapter> CloneAsync(this TElCustomFileSystemAdapter obj)
		{	
				return Task.Run(() => { return obj.Clone(); });
			
		}
		
		/// <summary>
		/// Returns a plain Task because the synchronous call has no result, so completion only
		/// means the call returned.
		/// </summary>
		public static System.Threading.Tasks.Task CloseAllFilesAsync(this TElCustomFileSystemAdapter obj)
		{	
				return Task.Run(() => { obj.CloseAllFiles(); });
			
		}
		
		/// <summary>
		/// Integer results throughout this class are the adapter's own return values, passed
		/// through unchanged.
		/// </summary>
		public static System.Threading.Tasks.Task<int> DeleteFileTagAsync(this TElCustomFileSystemAdapter obj, string Path, string TagName)
		{	
				return Task.Run(() => { return obj.DeleteFileTag(Path, TagName); });
			
		}
		
		public static System.Threading.Tasks.Task<bool> DirectoryExistsAsync(this TElCustomFileSystemAdapter obj, string Path)
		{	
				return Task.Run(() => { return obj.DirectoryExists(Path); });
			
		}
		
		public static System.Threading.Tasks.Task<int> DirectoryMakeAsync(this TElCustomFileSystemAdapter obj, string Path)
		{	
				return Task.Run(() => { return obj.DirectoryMake(Path); });
			
		}
		
		public static System.Threading.Tasks.Task<int> DirectoryRemoveAsync(this TElCustomFileSystemAdapter obj, string Path)
		{	
				return Task.Run(() => { return obj.DirectoryRemove(Path); });
			
		}
		
		/// <summary>
		/// EntryInfos must be non-null because its m_Value field is the out target. The list is
		/// written there by the background call, so read EntryInfos.m_Value only after awaiting.
		/// </summary>
		public static System.Threading.Tasks.Task<int> EnumDirectoryEntriesAsync(this TElCustomFileSystemAdapter obj, string Path, string Mask, bool Recursive, SBTypes.ByRefParam<SBCustomFSAdapter.TElVFSEntryInformationList> EntryInfos)
		{	
				return Task.Run(() => { return obj.EnumDirectoryEntries(Path, Mask, Recursive, out EntryInfos.m_Value); });
			
		}
		
		public static System.Threading.Tasks.Task FileCloseAsync(this TElCustomFileSystemAdapter obj, object FileHandle)
		{	
				return Task.Run(() => { obj.FileClose(FileHandle); });
			
		}
		
		public static System.Threading.Tasks.Task<int> FileCopyAsync(this TElCustomFileSystemAdapter obj, string FromName, string ToName)
		{	
				return Task.Run(() => { return obj.FileCopy(FromName, ToName); });
			
		}
		
		public static System.Threading.Tasks.Task<int> FileDeleteAsync(this TElCustomFileSystemAdapter obj, string Path)
		{	
				return Task.Run(() => { return obj.FileDelete(Path); });
			
		}
		
		public static System.Threading.Tasks.Task<bool> FileExistsAsync(this TElCustomFileSystemAdapter obj, string Path)
		{	
				return Task.Run(() => { return obj.FileExists(Path); });
			
		}
		
		public static System.Threading.Tasks.Task<long> FileGetPositionAsync(this TElCustomFileSystemAdapter obj, object FileHandle)
		{	
				return Task.Run(() => { return obj.FileGetPosition(FileHandle); });
			
		}
		
		public static System.Threading.Tasks.Task<long> FileGetSizeAsync(this TElCustomFileSystemAdapter obj, object FileHandle)
		{	
				return Task.Run(() => { return obj.FileGetSize(FileHandle); });
			
		}
		
		/// <summary>
		/// The three m_Value fields are passed by ref, so they go in with their current values.
		/// They hold whatever FileGetTimes leaves in them once the task completes.
		/// </summary>
		public static System.Threading.Tasks.Task<int> FileGetTimesAsync(this TElCustomFileSystemAdapter obj, string Path, SBTypes.ByRefParam<System.DateTime> CreationTime, SBTypes.ByRefParam<System.DateTime> ModificationTime, SBTypes.ByRefParam<System.DateTime> LastAccessTime)
		{	
				return Task.Run(() => { return obj.FileGetTimes(Path, ref CreationTime.m_Value, ref ModificationTime.m_Value, ref LastAccessTime.m_Value); });
			
		}
		
		public static System.Threading.Tasks.Task<int> FileMoveAsync(this TElCustomFileSystemAdapter obj, string FromName, string ToName)
		{	
				return Task.Run(() => { return obj.FileMove(FromName, ToName); });
			
		}
		
		/// <summary>
		/// FileHandle is passed by ref, so the value already in m_Value is what the adapter
		/// receives. After completion, m_Value holds whatever handle the adapter stored there.
		/// </summary>
		public static System.Threading.Tasks.Task<int> FileOpenAsync(this TElCustomFileSystemAdapter obj, string Path, uint OpenMode, TSBFileShareMode ShareMode, SBTypes.ByRefParam<object> FileHandle)
		{	
				return Task.Run(() => { return obj.FileOpen(Path, OpenMode, ShareMode, ref FileHandle.m_Value); });
			
		}
		
		/// <summary>
		/// Buffer is shared with the thread-pool thread, so it should not be read or changed until
		/// the task ends. ErrorCode.m_Value is filled alongside the int result.
		/// </summary>
		public static System.Threading.Tasks.Task<int> FileReadAsync(this TElCustomFileSystemAdapter obj, object FileHandle, byte[] Buffer, int Index, int Size, SBTypes.ByRefParam<int> ErrorCode)
		{	
				return Task.Run(() => { return obj.FileRead(FileHandle, Buffer, Index, Size, out ErrorCode.m_Value); });
			
		}
		
		/// <summary>
		/// Calls on one handle, such as a seek followed by a read, must each be awaited before the
		/// next starts, because nothing here puts them in order.
		/// </summary>
		public static System.Threading.Tasks.Task<long> FileSeekAsync(this TElCustomFileSystemAdapter obj, object FileHandle, long Position, TSBFileSeekOrigin Origin)
		{	
				return Task.Run(() => { return obj.FileSeek(FileHandle, Position, Origin); });
			
		}
		
		/// <summary>
		/// Like CloseAllFilesAsync and FileCloseAsync, this returns a Task with no result.
		/// </summary>
		public static System.Threading.Tasks.Task FileSetSizeAsync(this TElCustomFileSystemAdapter obj, object FileHandle, long NewSize)
		{	
				return Task.Run(() => { obj.FileSetSize(FileHandle, NewSize); });
			
		}
		
		public static System.Threading.Tasks.Task<int> FileSetTimesAsync(this TElCustomFileSystemAdapter obj, string Path, System.DateTime CreationTime, System.DateTime ModificationTime, System.DateTime LastAccessTime)
		{	
				return Task.Run(() => { return obj.FileSetTimes(Path, CreationTime, ModificationTime, LastAccessTime); });
			
		}
		
		/// <summary>
		/// As with FileReadAsync, Buffer is used on another thread until the task ends, and
		/// ErrorCode.m_Value is valid only after completion.
		/// </summary>
		public static System.Threading.Tasks.Task<int> FileWriteAsync(this TElCustomFileSystemAdapter obj, object FileHandle, byte[] Buffer, int Index, int Size, SBTypes.ByRefParam<int> ErrorCode)
		{	
				return Task.Run(() => { return obj.FileWrite(FileHandle, Buffer, Index, Size, out ErrorCode.m_Value); });
			
		}
		
		public static System.Threading.Tasks.Task<string> GetDirectoryNameAsync(this TElCustomFileSystemAdapter obj, string Path)
		{	
				return Task.Run(() => { return obj.GetDirectoryName(Path); });
			
		}
		
		public static System.Threading.Tasks.Task<int> GetEntryInformationAsync(this TElCustomFileSystemAdapter obj, string Path, SBCustomFSAdapter.TElVFSEntryInformation EntryInfo)
		{	
				return Task.Run(() => { return obj.GetEntryInformation(Path, EntryInfo); });
			
		}
		
		/// <summary>
		/// The stream comes back through FileStream.m_Value as an out value, so on normal return
		/// any earlier value there is replaced.
		/// </summary>
		public static System.Threading.Tasks.Task<int> GetFileStreamAsync(this TElCustomFileSystemAdapter obj, string Path, uint OpenMode, TSBFileShareMode ShareMode, SBTypes.ByRefParam<System.IO.Stream> FileStream)
		{	
				return Task.Run(() => { return obj.GetFileStream(Path, OpenMode, ShareMode, out FileStream.m_Value); });
			
		}
		
		public static System.Threading.Tasks.Task<string> GetFullPathAsync(this TElCustomFileSystemAdapter obj, string FileName)
		{	
				return Task.Run(() => { return obj.GetFullPath(FileName); });
			
		}
		
		public static System.Threading.Tasks.Task<bool> IsAccessibleAsync(this TElCustomFileSystemAdapter obj)
		{	
				return Task.Run(() => { return obj.IsAccessible(); });
			
		}
		
		public static System.Threading.Tasks.Task<bool> NameMatchesMaskAsync(this TElCustomFileSystemAdapter obj, string Path, string Mask)
		{	
				return Task.Run(() => { return obj.NameMatchesMask(Path, Mask); });
			
		}
		
		/// <summary>
		/// TagValue.m_Value receives the tag as an out value, and it should be read only after the
		/// task completes.
		/// </summary>
		public static System.Threading.Tasks.Task<int> ReadFileTagAsync(this TElCustomFileSystemAdapter obj, string Path, string TagName, SBTypes.ByRefParam<string> TagValue)
		{	
				return Task.Run(() => { return obj.ReadFileTag(Path, TagName, out TagValue.m_Value); });
			
		}
		
		/// <summary>
		/// EntryInfo is a plain object reference, not a wrapper, so the adapter reads it on the
		/// background thread; it should not be changed until the task ends.
		/// </summary>
		public static System.Threading.Tasks.Task<int> SetEntryInformationAsync(this TElCustomFileSystemAdapter obj, string Path, SBCustomFSAdapter.TElVFSEntryInformation EntryInfo, int InfoFlags)
		{	
				return Task.Run(() => { return obj.SetEntryInformation(Path, EntryInfo, InfoFlags); });
			
		}
		
		public static System.Threading.Tasks.Task<int> WriteFileTagAsync(this TElCustomFileSystemAdapter obj, string Path, string TagName, string TagValue)
		{	
				return Task.Run(() => { return obj.WriteFileTag(Path, TagName, TagValue); });
			
		}
		
	}
}
