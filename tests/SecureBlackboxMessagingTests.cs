/*
 * Each test drives one family of the library's awaited wrappers through a full round trip and
 * checks both the status codes and the data that comes back. All of them share the fixed 100-byte
 * Data array. Out values come back through ByRefParam holders, read from m_Value after the await.
 * Several holders start at -1, so a later check for 0 shows that the call really wrote them.
 * Failure cases are checked as a non-zero status, with no particular error code required.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using SBCustomFSAdapter;
using SBCustomFSAdapter.Async;
using SBDC;
using SBDiskFSAdapter;
using SBMessages;
using SBMessages.Async;
using SBPortKnock;
using SBPortKnock.Async;
using SBSocket;
using SBSocket.Async;
using SBSocketTSPClient;
using SBSocketTSPClient.Async;
using SBTar;
using SBTar.Async;
using SBTSPClient;
using SBTSPClient.Async;
using SBTypes;
using Xunit;

namespace Security.Tests
{
    // Messages, timestamps, file systems, sockets and tar: the library's wrappers, awaited, on the SecureBlackbox stand-in
    public class SecureBlackboxMessagingTests
    {
        /// <summary>
        /// The bytes are i % 7, so they cycle 0..6 (Data[10..14] is 3,4,5,6,0). The repeats let
        /// compression shrink the array, and reversing it gives different bytes, since Data[0] is 0
        /// but Data[99] is 1.
        /// </summary>
        private static readonly byte[] Data = Enumerable.Range(0, 100).Select(i => (byte)(i % 7)).ToArray();

        [Fact]
        public async Task MessagesAreSignedVerifiedCompressedAndEncrypted()
        {
            var signer = new TElMessageSigner();
            var signed = new ByRefParam<byte[]>();
            var size = new ByRefParam<int>();
            // Zero means success; the signed bytes and their size come back through the holders.
            Assert.Equal(0, await signer.SignAsync(Data, signed, size, true));
            var verifier = new TElMessageVerifier();
            Assert.Equal(0, await verifier.VerifyDetachedAsync(Data, signed.m_Value));
            // The reversed array starts 1,0,6,... rather than 0,1,2,..., so the detached check
            // must fail against the same signature.
            Assert.NotEqual(0, await verifier.VerifyDetachedAsync(Data.Reverse().ToArray(), signed.m_Value));

            var state = new ByRefParam<TElDCAsyncState>();
            // This passes offset 0 and count 10, plus the extra byte 42 that should ride along in
            // the returned state object.
            Assert.Equal(0, await signer.InitiateAsyncSignAsync(Data, 0, 10, false, null, new byte[] { 42 }, state));
            Assert.Equal(new byte[] { 42 }, await signer.ExtractAdditionalDataFromAsyncStateAsync(state.m_Value));
            var completed = new MemoryStream();
            // Completing from the same state should write exactly the first 10 bytes of Data to
            // the stream.
            Assert.Equal(0, await signer.CompleteAsyncSignAsync(completed, state.m_Value));
            Assert.Equal(Data.Take(10), completed.ToArray());

            var compressed = new ByRefParam<byte[]>();
            Assert.Equal(0, await new TElMessageCompressor().CompressAsync(Data, compressed, size));
            // The size holder is reused, so it now holds the compressed length, which must be
            // below 100.
            Assert.True(size.m_Value < Data.Length);
            var small = new byte[10];
            // The 10-byte target is too small, so decompression must fail and report the full 100
            // needed through size.
            Assert.NotEqual(0, await new TElMessageDecompressor().DecompressAsync(compressed.m_Value, 0, size.m_Value, small, 0, size));
            Assert.Equal(Data.Length, size.m_Value);

            var key = new byte[16];
            var encrypted = new ByRefParam<byte[]>();
            Assert.Equal(0, await new TElMessageEncryptor().EncryptAsync(Data, encrypted, size, key));
            var decrypted = new ByRefParam<byte[]>();
            // Only the first size bytes of the encrypted buffer are real output, so just those are
            // decrypted, with the same key array as before.
            Assert.Equal(0, await new TElMessageDecryptor().DecryptAsync(encrypted.m_Value.Take(size.m_Value).ToArray(), decrypted, size, key));
            Assert.Equal(Data, decrypted.m_Value.Take(size.m_Value));
        }

        [Fact]
        public async Task TimestampsComeBackFromTheClientAndVerify()
        {
            // These start at -1 so the check below proves the client set the server result to 0.
            var serverResult = new ByRefParam<int>(-1);
            var failure = new ByRefParam<int>(-1);
            var reply = new ByRefParam<byte[]>();
            Assert.Equal(0, await new TElSocketTSPClient().TimestampAsync(Data, serverResult, failure, reply));
            // The test expects the reply to carry the request bytes back unchanged.
            Assert.Equal(Data, reply.m_Value);
            Assert.Equal(0, serverResult.m_Value);

            // The reply must parse as CMS through the info class.
            Assert.Equal(0, await new TElClientTSPInfo().ParseCMSAsync(reply.m_Value));

            var timestamper = new TElMessageTimestamper();
            Assert.Equal(0, await timestamper.AddTSPClientAsync(new TElFileTSPClient()));
            var stamped = new MemoryStream();
            // The stamped output goes to a separate stream, then is verified as detached data
            // against the original 100 bytes.
            Assert.Equal(0, await timestamper.TimestampAsync(new MemoryStream(Data), stamped, 0));
            Assert.Equal(0, await new TElMessageTimestampVerifier().VerifyDetachedAsync(stamped.ToArray(), Data));
        }

        [Fact]
        public async Task DiskAdapterWorksOnFilesAndKeepsTags()
        {
            // A GUID in "N" format gives a fresh 32-hex-digit folder name, so runs never share
            // files.
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var adapter = new TElDiskFileSystemAdapter();
            Assert.Equal(0, await adapter.DirectoryMakeAsync(folder));
            var file = Path.Combine(folder, "a.bin");
            var handle = new ByRefParam<object>();
            Assert.Equal(0, await adapter.FileOpenAsync(file, 7, TSBFileShareMode.fsmNone, handle));
            var error = new ByRefParam<int>(-1);
            // The write returns the number of bytes written (100) and sets the error holder from
            // -1 to 0.
            Assert.Equal(Data.Length, await adapter.FileWriteAsync(handle.m_Value, Data, 0, Data.Length, error));
            Assert.Equal(0, error.m_Value);
            Assert.Equal(Data.Length, await adapter.FileGetSizeAsync(handle.m_Value));
            // The handle is closed before the file is read back with File.ReadAllBytes.
            await adapter.FileCloseAsync(handle.m_Value);
            Assert.Equal(Data, File.ReadAllBytes(file));

            var entries = new ByRefParam<TElVFSEntryInformationList>();
            Assert.Equal(0, await adapter.EnumDirectoryEntriesAsync(folder, "*.bin", false, entries));
            Assert.Single(entries.m_Value);
            // The test expects the mask "A.*" to match "a.bin", so matching ignores case.
            Assert.True(await adapter.NameMatchesMaskAsync(file, "A.*"));

            Assert.Equal(0, await adapter.WriteFileTagAsync(file, "tag", "value"));
            var tag = new ByRefParam<string>();
            Assert.Equal(0, await adapter.ReadFileTagAsync(file, "tag", tag));
            Assert.Equal("value", tag.m_Value);
            Assert.Equal(0, await adapter.DeleteFileTagAsync(file, "tag"));
            // After the delete, reading the same tag must fail.
            Assert.NotEqual(0, await adapter.ReadFileTagAsync(file, "tag", tag));
            Directory.Delete(folder, true);
        }

        [Fact]
        public async Task SocketsConnectSendAndReceiveOnLoopback()
        {
            var server = new TElSocket();
            // The server binds and listens before the client connects.
            Assert.Equal(0, await server.BindAsync());
            Assert.Equal(0, await server.ListenAsync());
            var client = new TElSocket();
            Assert.Equal(0, await client.ConnectAsync(5000));
            var accepted = new ByRefParam<TElSocket>();
            // Only the accepted socket is used later; the accept status is not checked.
            await server.AcceptAsync(5000, accepted);

            var sent = new ByRefParam<int>();
            // This sends 5 bytes from offset 10, which are 3,4,5,6,0.
            Assert.Equal(0, await client.SendAsync(Data, 10, 5, sent));
            Assert.Equal(5, sent.m_Value);
            var received = new ByRefParam<byte[]>();
            var count = new ByRefParam<int>();
            // It reads up to 64 bytes, and count says how many arrived, so only that prefix is
            // compared.
            Assert.Equal(0, await accepted.m_Value.ReceiveAsync(received, 64, count));
            Assert.Equal(Data.Skip(10).Take(5), received.m_Value.Take(count.m_Value));

            // Port 0 lets the system pick a free loopback port, which is read back and cast to the
            // ushort that SendToAsync takes.
            using (var peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                var port = (ushort)((IPEndPoint)peer.Client.LocalEndPoint).Port;
                Assert.Equal(0, await client.SendToAsync(Data, 0, 3, sent, "127.0.0.1", port));
                // Receive fills from with the client's endpoint, so the two-byte reply goes back
                // to the client socket.
                var from = new IPEndPoint(IPAddress.Any, 0);
                Assert.Equal(Data.Take(3), peer.Receive(ref from));
                peer.Send(new byte[] { 7, 8 }, 2, from);
                var address = new ByRefParam<string>();
                var remotePort = new ByRefParam<ushort>();
                Assert.Equal(0, await client.ReceiveFromAsync(received, 64, count, address, remotePort));
                Assert.Equal(new byte[] { 7, 8 }, received.m_Value.Take(count.m_Value));
                // The reported source port must be the peer's own port.
                Assert.Equal(port, remotePort.m_Value);
            }

            // A rule with TCP and UDP entries passes, and one naming ICMP does not.
            Assert.True(await new TElPortKnock().TestRuleStringAsync("1000:TCP,2000:UDP"));
            Assert.False(await new TElPortKnock().TestRuleStringAsync("1000:ICMP"));
        }

        [Fact]
        public async Task TarWriterAndReaderRoundTripAFile()
        {
            var archive = new MemoryStream();
            var writer = new TElTarWriterLow(archive);
            await writer.AddFileAsync(new MemoryStream(Data), "docs/a.bin", new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc), 420);
            await writer.FlushAsync();
            // Tar stores data in 512-byte blocks, so the flushed archive length must be a multiple
            // of 512.
            Assert.Equal(0, archive.Length % 512);

            // The reader gets the same stream the writer filled, and item 0 is the only file that
            // was added.
            var reader = new TElTarReaderLow(archive);
            await reader.LoadLibraryAsync();
            Assert.NotNull(await reader.GetItemInfoAsync(0));
            var extracted = new MemoryStream();
            Assert.True(await reader.ExtractToStreamAsync(0, extracted));
            Assert.Equal(Data, extracted.ToArray());
        }
    }
}
