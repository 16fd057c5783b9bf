// Stand-in for EldoS SecureBlackbox (SBCustomFSAdapter, SBDiskFSAdapter: file system adapters), which no package
// registry serves. The disk is .NET's own System.IO; file tags, which .NET has no call for, are kept by the adapter.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace SBCustomFSAdapter
{
    public enum TSBFileSeekOrigin
    {
        fsoBeginning,
        fsoCurrent,
        fsoEnd
    }

    public enum TSBFileShareMode
    {
        fsmNone,
        fsmRead,
        fsmWrite,
        fsmReadWrite
    }

    public class TElVFSEntryInformation
    {
        internal string FName;
        internal string FPath;
        internal bool FIsDirectory;
        internal long FSize;
        internal DateTime FCreationTime;
        internal DateTime FModificationTime;
        internal DateTime FLastAccessTime;
    }

    public class TElVFSEntryInformationList : List<TElVFSEntryInformation>
    {
    }

    /// <summary>
    /// Every int-returning member gives 0 when it succeeds, and a failing disk call throws its .NET
    /// exception out of the member instead of returning SecureBlackbox's nonzero error code:
    /// DirectoryRemove on a folder that is not empty, or FileMove onto a file that exists, throws
    /// IOException. FileRead and FileWrite always set ErrorCode to 0. Only the tag calls report a
    /// failure by their result, giving 1 for a tag that is not there.
    /// </summary>
    public class TElCustomFileSystemAdapter
    {
        // SecureBlackbox's open modes: bit 0 reads, bit 1 writes, bit 2 creates
        internal const uint OpenWrite = 2;
        internal const uint OpenCreate = 4;

        private List<FileStream> FOpenFiles = new List<FileStream>();
        private Dictionary<string, string> FTags = new Dictionary<string, string>();

        private static string TagKey(string path, string tagName) => Path.GetFullPath(path) + "\u0000" + tagName;

        private static TElVFSEntryInformation Describe(string path)
        {
            var info = File.Exists(path) ? (FileSystemInfo)new FileInfo(path) : new DirectoryInfo(path);
            return new TElVFSEntryInformation
            {
                FName = info.Name,
                FPath = info.FullName,
                FIsDirectory = info is DirectoryInfo,
                FSize = (info as FileInfo)?.Length ?? 0,
                FCreationTime = info.CreationTime,
                FModificationTime = info.LastWriteTime,
                FLastAccessTime = info.LastAccessTime,
            };
        }

        public TElCustomFileSystemAdapter Clone()
        {
            var clone = (TElCustomFileSystemAdapter)MemberwiseClone();
            clone.FOpenFiles = new List<FileStream>();
            clone.FTags = new Dictionary<string, string>(FTags);
            return clone;
        }

        public void CloseAllFiles()
        {
            FOpenFiles.ForEach(f => f.Dispose());
            FOpenFiles.Clear();
        }

        public int DeleteFileTag(string Path, string TagName) => FTags.Remove(TagKey(Path, TagName)) ? 0 : 1;

        public bool DirectoryExists(string Path) => Directory.Exists(Path);

        public int DirectoryMake(string Path)
        {
            Directory.CreateDirectory(Path);
            return 0;
        }

        public int DirectoryRemove(string Path)
        {
            Directory.Delete(Path);
            return 0;
        }

        public int EnumDirectoryEntries(string Path, string Mask, bool Recursive, out TElVFSEntryInformationList EntryInfos)
        {
            EntryInfos = new TElVFSEntryInformationList();
            EntryInfos.AddRange(Directory.GetFileSystemEntries(Path, Mask, Recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly).Select(Describe));
            return 0;
        }

        public void FileClose(object FileHandle)
        {
            var file = (FileStream)FileHandle;
            file.Dispose();
            FOpenFiles.Remove(file);
        }

        public int FileCopy(string FromName, string ToName)
        {
            File.Copy(FromName, ToName, true);
            return 0;
        }

        public int FileDelete(string Path)
        {
            File.Delete(Path);
            return 0;
        }

        public bool FileExists(string Path) => File.Exists(Path);

        public long FileGetPosition(object FileHandle) => ((FileStream)FileHandle).Position;

        public long FileGetSize(object FileHandle) => ((FileStream)FileHandle).Length;

        public int FileGetTimes(string Path, ref DateTime CreationTime, ref DateTime ModificationTime, ref DateTime LastAccessTime)
        {
            CreationTime = File.GetCreationTime(Path);
            ModificationTime = File.GetLastWriteTime(Path);
            LastAccessTime = File.GetLastAccessTime(Path);
            return 0;
        }

        public int FileMove(string FromName, string ToName)
        {
            File.Move(FromName, ToName);
            return 0;
        }

        public int FileOpen(string Path, uint OpenMode, TSBFileShareMode ShareMode, ref object FileHandle)
        {
            Stream file;
            var result = GetFileStream(Path, OpenMode, ShareMode, out file);
            FileHandle = file;
            return result;
        }

        public int FileRead(object FileHandle, byte[] Buffer, int Index, int Size, out int ErrorCode)
        {
            ErrorCode = 0;
            return ((FileStream)FileHandle).Read(Buffer, Index, Size);
        }

        public long FileSeek(object FileHandle, long Position, TSBFileSeekOrigin Origin) => ((FileStream)FileHandle).Seek(Position, (SeekOrigin)Origin);

        public void FileSetSize(object FileHandle, long NewSize) => ((FileStream)FileHandle).SetLength(NewSize);

        public int FileSetTimes(string Path, DateTime CreationTime, DateTime ModificationTime, DateTime LastAccessTime)
        {
            File.SetCreationTime(Path, CreationTime);
            File.SetLastWriteTime(Path, ModificationTime);
            File.SetLastAccessTime(Path, LastAccessTime);
            return 0;
        }

        public int FileWrite(object FileHandle, byte[] Buffer, int Index, int Size, out int ErrorCode)
        {
            ((FileStream)FileHandle).Write(Buffer, Index, Size);
            ErrorCode = 0;
            return Size;
        }

        public string GetDirectoryName(string Path) => System.IO.Path.GetDirectoryName(Path);

        public int GetEntryInformation(string Path, TElVFSEntryInformation EntryInfo)
        {
            var info = Describe(Path);
            EntryInfo.FName = info.FName;
            EntryInfo.FPath = info.FPath;
            EntryInfo.FIsDirectory = info.FIsDirectory;
            EntryInfo.FSize = info.FSize;
            EntryInfo.FCreationTime = info.FCreationTime;
            EntryInfo.FModificationTime = info.FModificationTime;
            EntryInfo.FLastAccessTime = info.FLastAccessTime;
            return 0;
        }

        public int GetFileStream(string Path, uint OpenMode, TSBFileShareMode ShareMode, out Stream FileStream)
        {
            var write = (OpenMode & OpenWrite) != 0;
            var file = new FileStream(Path, (OpenMode & OpenCreate) != 0 ? FileMode.OpenOrCreate : FileMode.Open, write ? FileAccess.ReadWrite : FileAccess.Read, (FileShare)ShareMode);
            FOpenFiles.Add(file);
            FileStream = file;
            return 0;
        }

        public string GetFullPath(string FileName) => Path.GetFullPath(FileName);

        public bool IsAccessible() => true;

        public bool NameMatchesMask(string Path, string Mask) => Regex.IsMatch(System.IO.Path.GetFileName(Path), "^" + Regex.Escape(Mask).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);

        public int ReadFileTag(string Path, string TagName, out string TagValue) => FTags.TryGetValue(TagKey(Path, TagName), out TagValue) ? 0 : 1;

        public int SetEntryInformation(string Path, TElVFSEntryInformation EntryInfo, int InfoFlags) => FileSetTimes(Path, EntryInfo.FCreationTime, EntryInfo.FModificationTime, EntryInfo.FLastAccessTime);

        public int WriteFileTag(string Path, string TagName, string TagValue)
        {
            FTags[TagKey(Path, TagName)] = TagValue;
            return 0;
        }
    }
}

namespace SBDiskFSAdapter
{
    public class TElDiskFileSystemAdapter : SBCustomFSAdapter.TElCustomFileSystemAdapter
    {
        public string AdjustPath(string Path) => Path.Replace('\\', System.IO.Path.DirectorySeparatorChar).Replace('/', System.IO.Path.DirectorySeparatorChar);
    }
}
