// Stand-in for EldoS SecureBlackbox (SBTar: low-level tar reading and writing), which no package registry serves.
// Plain ustar: a 512-byte header (name, octal mode, size and time, checksum) and the data in 512-byte blocks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SBTypes;

namespace SBTar
{
    public class TElFileTarHeaderLow
    {
        internal string FFileName;
        internal int FMode;
        internal long FSize;
        internal DateTime FDate;
        internal long FDataOffset;
    }

    internal static class TarBlocks
    {
        public const int BlockSize = 512;

        public static void Octal(byte[] header, int offset, int length, long value)
        {
            var text = Convert.ToString(value, 8).PadLeft(length - 1, '0');
            Encoding.ASCII.GetBytes(text, 0, length - 1, header, offset);
        }

        public static long Octal(byte[] header, int offset, int length)
        {
            var text = Encoding.ASCII.GetString(header, offset, length).Trim('\0', ' ');
            return text.Length == 0 ? 0 : Convert.ToInt64(text, 8);
        }

        public static int Checksum(byte[] header) => header.Select((b, i) => i >= 148 && i < 156 ? (int)' ' : b).Sum();
    }

    public class TElTarWriterLow
    {
        private readonly Stream FArchive;

        // The archive that is written, as the tar classes take it
        public TElTarWriterLow(Stream Archive)
        {
            FArchive = Archive;
        }

        public void AddFile(Stream Stream, string FileName, DateTime Date, int Mode)
        {
            var data = SBStandIn.Read(Stream, 0);
            var header = new byte[TarBlocks.BlockSize];
            Encoding.UTF8.GetBytes(FileName, 0, FileName.Length, header, 0);
            TarBlocks.Octal(header, 100, 8, Mode);
            TarBlocks.Octal(header, 108, 8, 0);
            TarBlocks.Octal(header, 116, 8, 0);
            TarBlocks.Octal(header, 124, 12, data.Length);
            TarBlocks.Octal(header, 136, 12, (long)(Date.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds);
            header[156] = (byte)'0';
            Encoding.ASCII.GetBytes("ustar\u000000", 0, 8, header, 257);
            TarBlocks.Octal(header, 148, 7, TarBlocks.Checksum(header));
            FArchive.Write(header, 0, header.Length);
            FArchive.Write(data, 0, data.Length);
            FArchive.Write(new byte[(TarBlocks.BlockSize - data.Length % TarBlocks.BlockSize) % TarBlocks.BlockSize], 0, (TarBlocks.BlockSize - data.Length % TarBlocks.BlockSize) % TarBlocks.BlockSize);
        }

        // Ends the archive with two empty blocks
        public void Flush()
        {
            FArchive.Write(new byte[2 * TarBlocks.BlockSize], 0, 2 * TarBlocks.BlockSize);
            FArchive.Flush();
        }
    }

    public class TElTarReaderLow
    {
        private readonly Stream FArchive;
        private readonly List<TElFileTarHeaderLow> FItems = new List<TElFileTarHeaderLow>();

        // The archive that is read, as the tar classes take it
        public TElTarReaderLow(Stream Archive)
        {
            FArchive = Archive;
        }

        public bool ExtractToStream(int Index, Stream Stream)
        {
            var item = FItems[Index];
            FArchive.Position = item.FDataOffset;
            SBStandIn.Write(Stream, SBStandIn.Read(FArchive, item.FSize));
            return true;
        }

        public TElFileTarHeaderLow GetItemInfo(int FileIndex) => FItems[FileIndex];

        // Reads the archive's headers, up to its first empty block
        public void LoadLibrary()
        {
            FItems.Clear();
            FArchive.Position = 0;
            var header = new byte[TarBlocks.BlockSize];
            // Only the 100-byte name field is read here. The ustar prefix field at offset 345,
            // which holds the front of a longer path, is not used, and neither the checksum nor
            // the type flag is checked, so every header counts as a file item.
            while (FArchive.Read(header, 0, header.Length) == header.Length && header.Any(b => b != 0))
            {
                var item = new TElFileTarHeaderLow
                {
                    FFileName = Encoding.UTF8.GetString(header, 0, 100).TrimEnd('\0'),
                    FMode = (int)TarBlocks.Octal(header, 100, 8),
                    FSize = TarBlocks.Octal(header, 124, 12),
                    FDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(TarBlocks.Octal(header, 136, 12)),
                    FDataOffset = FArchive.Position,
                };
                FItems.Add(item);
                FArchive.Position += (item.FSize + TarBlocks.BlockSize - 1) / TarBlocks.BlockSize * TarBlocks.BlockSize;
            }
        }
    }
}
