// Stand-in for EldoS SecureBlackbox (SBTypes), which no package registry serves. A plain stand-in that lets
// SecureBlackbox.Async run: only the types and members that its calls need; objects keep what they are given.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace SBTypes
{
    // Carries a ref or out value through an async wrapper's lambda
    public class ByRefParam<T>
    {
        public T m_Value;

        public ByRefParam()
        {
        }

        public ByRefParam(T value)
        {
            m_Value = value;
        }
    }

    public struct TMessageDigest128
    {
        public byte[] Value;
    }

    public struct TMessageDigest160
    {
        public byte[] Value;
    }

    public struct TMessageDigest256
    {
        public byte[] Value;
    }

    // The plain operations that the stand-in's members share
    internal static class SBStandIn
    {
        public static byte[] Part(byte[] buffer, int index, int size)
        {
            var part = new byte[size];
            Array.Copy(buffer, index, part, 0, size);
            return part;
        }

        public static byte[] Join(params byte[][] parts)
        {
            return parts.Where(p => p != null).SelectMany(p => p).ToArray();
        }

        // Writes data into the caller's buffer at index (growing it where it is too small) and sets size
        public static bool Put(byte[] data, ref byte[] buffer, int index, ref int size)
        {
            var stored = data != null;
            data = data ?? new byte[0];
            if (buffer == null || buffer.Length < index + data.Length)
            {
                Array.Resize(ref buffer, index + data.Length);
            }

            Array.Copy(data, 0, buffer, index, data.Length);
            size = data.Length;
            return stored;
        }

        public static bool Put(byte[] data, ref byte[] buffer, ref int size)
        {
            return Put(data, ref buffer, 0, ref size);
        }

        public static byte[] Copy(byte[] data)
        {
            return data == null ? new byte[0] : (byte[])data.Clone();
        }

        public static bool Out(byte[] data, out byte[] buffer)
        {
            buffer = Copy(data);
            return data != null;
        }

        // Reads count bytes from the stream, or all that is left where count is 0
        public static byte[] Read(Stream stream, long count)
        {
            var output = new MemoryStream();
            var buffer = new byte[8192];
            var left = count > 0 ? count : long.MaxValue;
            int read;
            while (left > 0 && (read = stream.Read(buffer, 0, (int)Math.Min(buffer.Length, left))) > 0)
            {
                output.Write(buffer, 0, read);
                left -= read;
            }

            return output.ToArray();
        }

        public static void Write(Stream stream, byte[] data)
        {
            data = data ?? new byte[0];
            stream.Write(data, 0, data.Length);
        }

        public static bool Same(byte[] a, byte[] b)
        {
            return a != null && b != null && a.SequenceEqual(b);
        }

        // SecureBlackbox's file formats: 0 unknown, 1 DER (an ASN.1 sequence), 2 PEM
        public static int DetectFormat(byte[] data)
        {
            if (data.Length > 10 && System.Text.Encoding.ASCII.GetString(data, 0, 10) == "-----BEGIN")
            {
                return 2;
            }

            return data.Length > 0 && data[0] == 0x30 ? 1 : 0;
        }

        // SecureBlackbox's digest algorithm numbers (SB_ALGORITHM_DGST_*): SHA-1, MD5, SHA-256, SHA-384, SHA-512
        public static string HashName(int algorithm)
        {
            switch (algorithm)
            {
                case 0x7101: return "SHA1";
                case 0x7102: return "MD5";
                case 0x7104: return "SHA256";
                case 0x7105: return "SHA384";
                case 0x7106: return "SHA512";
                default: return null;
            }
        }

        public static HashAlgorithm HashAlgorithm(int algorithm)
        {
            var name = HashName(algorithm);
            if (name == null)
            {
                throw new ArgumentException("Unsupported hash algorithm " + algorithm);
            }

            return System.Security.Cryptography.HashAlgorithm.Create(name);
        }

        public static byte[] Random(int size)
        {
            var data = new byte[size];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(data);
            }

            return data;
        }

        // Splits a buffer in two halves (an encoded pair of equal-size numbers)
        public static byte[] Half(byte[] buffer, int index, int size, bool second)
        {
            return second ? Part(buffer, index + size / 2, size - size / 2) : Part(buffer, index, size / 2);
        }

        public static byte[] Hash(int algorithm, byte[] data)
        {
            using (var hash = HashAlgorithm(algorithm))
            {
                return hash.ComputeHash(data ?? new byte[0]);
            }
        }
    }
}
