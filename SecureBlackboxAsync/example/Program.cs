/*
 * Runs a fixed UTF-8 message through a handful of the library's async calls and prints each
 * result: a hash, a compress and decompress round trip that prints the message back, a derived key
 * used for CBC encryption and, when a path is passed, a certificate load and save. Each output
 * arrives through a ByRefParam. One size holder is reused by every call that reports a length, so
 * size.m_Value is only meaningful right after the call that last wrote it.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using SBHashFunction;
using SBHashFunction.Async;
using SBMessages;
using SBMessages.Async;
using SBSymmetricCrypto;
using SBSymmetricCrypto.Async;
using SBTypes;
using SBX509;
using SBX509.Async;

namespace SecureBlackbox.Async.Example
{
    // Awaits a few of the library's wrappers (on the SecureBlackbox stand-in) and prints what came back
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Blocks the synchronous entry point on Run. GetAwaiter().GetResult() rethrows the
            // first exception itself rather than an AggregateException, and any failure ends the
            // program before 0 is returned.
            Run(args).GetAwaiter().GetResult();
            return 0;
        }

        private static async Task Run(string[] args)
        {
            var message = Encoding.UTF8.GetBytes("Jaarrekening 2025");

            var hash = new TElHashFunction();
            await hash.UpdateAsync(message);
            Console.WriteLine("SHA-256:     " + BitConverter.ToString(await hash.FinishAsync()));

            var compressed = new ByRefParam<byte[]>();
            var size = new ByRefParam<int>();
            await new TElMessageCompressor().CompressAsync(message, compressed, size);
            var decompressed = new MemoryStream();
            // Only the first size.m_Value bytes of the output buffer are compressed data, so the
            // read stream is limited to that count rather than the whole array.
            await new TElMessageDecompressor().DecompressAsync(new MemoryStream(compressed.m_Value, 0, size.m_Value), decompressed, 0);
            Console.WriteLine("Deflated:    " + size.m_Value + " bytes, back to \"" + Encoding.UTF8.GetString(decompressed.ToArray()) + "\"");

            var key = new TElSymmetricKeyMaterial();
            await key.DeriveKeyAsync(128, "wachtwoord", "zoutzout");
            var keyBytes = new ByRefParam<byte[]>();
            // SaveAsync overwrites size with the key length, which the key print below relies on;
            // the compressed length is gone after this.
            await key.SaveAsync(keyBytes, 0, size);
            var encrypted = await new TElSymmetricCrypto().EncryptAsync(0, keyBytes.m_Value, new byte[16], TSBSymmetricCryptoMode.cmCBC, message);
            Console.WriteLine("PBKDF2 key:  " + BitConverter.ToString(keyBytes.m_Value, 0, size.m_Value));
            Console.WriteLine("AES-CBC:     " + BitConverter.ToString(encrypted));

            // The certificate step needs a file path as the first argument; without one it is
            // skipped.
            if (args.Length > 0)
            {
                var certificate = new TElX509Certificate();
                await certificate.LoadFromFileAutoAsync(args[0], null);
                var buffer = new ByRefParam<byte[]>();
                await certificate.SaveToBufferAsync(buffer, size);
                Console.WriteLine("Certificate: " + certificate.ToX509Certificate2(false).Subject + ", " + size.m_Value + " bytes saved back");
            }
        }
    }
}
