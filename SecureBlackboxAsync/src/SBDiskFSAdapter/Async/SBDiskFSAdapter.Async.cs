/*
 * Extension methods that run each operation of a TElDiskFileSystemAdapter on a thread-pool thread
 * through Task.Run and hand back a Task carrying the synchronous call's return value. Exceptions
 * thrown by the call, including a NullReferenceException when obj is null, fault the returned task
 * instead of being thrown at the call site. Out and ref parameters cannot be captured by the
 * lambdas, so they travel as ByRefParam objects whose m_Value field the call writes. No locking is
 * added, so calls using the same adapter or handle are ordered only by the caller awaiting each
 * task.
 */
using System;
using System.Threading.Tasks;
using SBUtils;
using SBTypes;
using SBCustomCertStorage;
using SBCRLCommon;
using SBConstants;
using SBMath;
using SBRDN;
using SBAttributes;
using SBX509;
using SBDiskFSAdapter;
using SBCustomFSAdapter;

namespace SBDiskFSAdapter.Async
{
	/// <summary>
	/// Every method captures obj and its arguments in a lambda, so argument values are fixed when
	/// the method is called, not when the task runs.
	/// </summary>
	public static class TElDiskFileSystemAdapter_AsyncExtensions
	{
		/// <summary>
		/// AdjustPath is the only call made on the adapter type itself; the rest are bound to the
		/// TElCustomFileSystemAdapter declarations.
		/// </summary>
		public static Task<String> AdjustPathAsync(this TElDiskFileSystemAdapter obj, String Path)
		{
			return Task.Run<String>(() => obj.AdjustPath(Path));
		}

		public static Task<TElCustomFileSystemAdapter> CloneAsync(this TElDiskFileSystemAdapter obj)
		{
			// The clone comes back typed as TElCustomFileSystemAdapter, so callers needing the
			// disk adapter type must cast it.
			return Task.Run<TElCustomFileSystemAdapter>(() => ((TElCustomFileSystemAdapter)obj).Clone());
		}

		public static Task<int> DeleteFileTagAsync(this TElDiskFileSystemAdapter obj, String Path, String TagName)
		{
			return Task.Run<int>(() => ((TElCustomFileSystemAdapter)obj).DeleteFileTag(Path, TagName));
		}

		public static Task<bool> DirectoryExistsAsync(this TElDiskFileSystemAdapter obj, String Path)
		{
			return Task.Run<bool>(() => ((TElCustomFileSystemAdapter)obj).DirectoryExists(Path));
		}

		public static Task<int> DirectoryMakeAsync(this TElDiskFileSystemAdapter obj, String Path)
		{
			return Task.Run<int>(() => ((TElCustomFileSystemAdapter)obj).DirectoryMake(Path));
		}

		public static Task<int> DirectoryRemoveAsync(this TElDiskFileSystemAdapter obj, String Path)
		{
			return Task.Run<int>(() => ((TElCustomFileSystemAdapter)obj).DirectoryRemove(Path));
		}

		public static Task<int> FileDeleteAsync(this TElDiskFileSystemAdapter obj, String Path)
		{
			return Task.Run<int>(() => ((TElCustomFileSystemAdapter)obj).FileDelete(Path));
		}

		public static Task<bool> FileExistsAsync(this TElDiskFileSystemAdapter obj, String Path)
		{
			return Task.Run<bool>(() => ((TElCustomFileSystemAdapter)obj).FileExists(Path));
		}

		public static Task<long> FileGetPositionAsync(this TElDiskFileSystemAdapter obj, Object FileHandle)
		{
			return Task.Run<long>(() => ((TElCustomFileSystemAdapter)obj).FileGetPosition(FileHandle));
		}

		public static Task<long> FileGetSizeAsync(this TElDiskFileSystemAdapter obj, Object FileHandle)
		{
			return Task.Run<long>(() => ((TElCustomFileSystemAdapter)obj).FileGetSize(FileHandle));
		}

		public static Task<int> FileGetTimesAsync(this TElDiskFileSystemAdapter obj, String Path, ByRefParam<DateTime> CreationTime, ByRefParam<DateTime> ModificationTime, ByRefParam<DateTime> LastAccessTime)
		{
			// The current m_Value of each wrapper goes in by ref and is overwritten on the pool
			// thread, so the three times are valid only after the task finishes.
			return Task.Run<int>(() => ((TElCustomFileSystemAdapter)obj).FileGetTimes(Path, ref CreationTime.m_Value, ref ModificationTime.m_Value, ref LastAccessTime.m_Value));
		}

		public static Task<int> FileMoveAsync(this TElDiskFileSystemAdapter obj, String FromName, String ToName)
		{
			return Task.Run<int>(() => ((TElCustomFileSystemAdapter)obj).FileMove(FromName, ToName));
		}

		public static Task<int> FileReadAsync(this TElDiskFileSystemAdapter obj, Object FileHandle, byte[] Buffer, int Index, int Size, ByRefParam<int> ErrorCode)
		{
			// Buffer is shared with the pool thread from Index for Size bytes, so the caller must
			// leave it alone until the task completes; ErrorCode.m_Value is set at the same point.
			return Task.Run<int>(() => ((TElCustomFileSystemAdapter)obj).FileRead(FileHandle, Buffer, Index, Size, out ErrorCode.m_Value));
		}

		public static Task<long> FileSeekAsync(this TElDiskFileSystemAdapter obj, Object FileHandle, Int64 Position, TSBFileSeekOrigin Origin)
		{
			return Task.Run<long>(() => ((TElCustomFileSystemAdapter)obj).FileSeek(FileHandle, Position, Origin));
		}

		public static Task FileSetSizeAsync(this TElDiskFileSystemAdapter obj, Object FileHandle, Int64 NewSize)
		{
			// FileSetSize returns nothing, so the non-generic Task only signals completion or
			// failure.
			return Task.Run(() => ((TElCustomFileSystemAdapter)obj).FileSetSize(FileHandle, NewSize));
		}

		public static Task<int> FileWriteAsync(this TElDiskFileSystemAdapter obj, Object FileHandle, byte[] Buffer, int Index, int Size, ByRefParam<int> ErrorCode)
		{
			// Buffer is read on the pool thread, so changing it before the task completes can
			// change what gets written.
			return Task.Run<int>(() => ((TElCustomFileSystemAdapter)obj).FileWrite(FileHandle, Buffer, Index, Size, out ErrorCode.m_Value));
		}

		public static Task<int> GetEntryInformationAsync(this TElDiskFileSystemAdapter obj, String Path, TElVFSEntryInformation EntryInfo)
		{
			return Task.Run<int>(() => ((TElCustomFileSystemAdapter)obj).GetEntryInformation(Path, EntryInfo));
		}

		public static Task<int> GetFileStreamAsync(this TElDiskFileSystemAdapter obj, String Path, UInt32 OpenMode, TSBFileShareMode ShareMode, ByRefParam<System.IO.Stream> FileStream)
		{
			// The opened stream appears in FileStream.m_Value only after completion; it is handed
			// to the caller, and nothing here closes it.
			return Task.Run<int>(() => ((TElCustomFileSystemAdapter)obj).GetFileStream(Path, OpenMode, ShareMode, out FileStream.m_Value));
		}

		public static Task<String> GetFullPathAsync(this TElDiskFileSystemAdapter obj, String FileName)
		{
			return Task.Run<String>(() => ((TElCustomFileSystemAdapter)obj).GetFullPath(FileName));
		}

		public static Task<int> ReadFileTagAsync(this TElDiskFileSystemAdapter obj, String Path, String TagName, ByRefParam<String> TagValue)
		{
			// TagValue.m_Value is assigned by the out call once the task has run.
			return Task.Run<int>(() => ((TElCustomFileSystemAdapter)obj).ReadFileTag(Path, TagName, out TagValue.m_Value));
		}

		public static Task<int> SetEntryInformationAsync(this TElDiskFileSystemAdapter obj, String Path, TElVFSEntryInformation EntryInfo, int InfoFlags)
		{
			return Task.Run<int>(() => ((TElCustomFileSystemAdapter)obj).SetEntryInformation(Path, EntryInfo, InfoFlags));
		}

		public static Task<int> WriteFileTagAsync(this TElDiskFileSystemAdapter obj, String Path, String TagName, String TagValue)
		{
			return Task.Run<int>(() => ((TElCustomFileSystemAdapter)obj).WriteFileTag(Path, TagName, TagValue));
		}

	}
}
