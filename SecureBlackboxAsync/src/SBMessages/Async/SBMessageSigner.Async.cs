/*
 * Exposes TElMessageSigner's synchronous signing, countersigning, timestamping and two-phase
 * signing calls as Task-returning extension methods. Each method passes its arguments unchanged to
 * one call that runs on a thread-pool thread through Task.Run. When the wrapped call takes a
 * parameter by ref, the caller passes a ByRefParam wrapper, and the lambda hands the call a
 * reference to that wrapper's m_Value field, so anything the call writes ends up in the wrapper. A
 * two-phase signature starts with an InitiateAsyncSignAsync overload, which writes a
 * TElDCAsyncState into its State wrapper; that is the state type the CompleteAsyncSignAsync
 * overloads and ExtractAdditionalDataFromAsyncStateAsync take. Values held in the wrappers are
 * settled only once the returned task has finished.
 */
using System.IO;
using System.Security.Cryptography;
using System.Threading.Tasks;
using SBStrUtils;
using SBConstants;
using SBX509;
using SBX509Ext;
using SBPKCS8;
using SBPKCS10;
using SBPKCS12;
using SBCustomCertStorage;
using SBRevocationStorage;
using SBRDN;
using SBTypes;
using SBAlgorithm;
using SBUtils;
using SBASN1;
using SBASN1Tree;
using SBSharedResource;
using SBSimpleBaseCert;
using SBSymmetricCrypto;
using SBBlockCipher;
using SBCMSCertificateSet;
using SBCMSStructuresCrypto;
using SBCMSCrypto;
using SBCMSCryptoProcessor;
using SBEncodingUtils;
using SBCMSGenericContainers;
using SBMessageCrypto;
using SBMessageCryptoProcessor;
using SBMessages;
using SBProgressHook;
using SBCMSStructures;
using SBDC;
using SBDCSec;

namespace SBMessages.Async
{
    /// <summary>
    /// Every method returns, as the task result, whatever the wrapped call returns. An exception
    /// thrown by that call does not surface when the method is called; it is stored in the task and
    /// rethrown when the task is awaited.
    /// </summary>
    public static class TElMessageSigner_AsyncExtensions
    {
        /// <summary>
        /// This is the stream form of the finishing step. OutStream is written on the pool thread,
        /// so the caller must not touch it until the task has finished.
        /// </summary>
        public static Task<int> CompleteAsyncSignAsync(this TElMessageSigner obj, Stream OutStream, TElDCAsyncState AsyncState)
        {
            // Task.Run only queues the lambda, so this method returns before the signer has done
            // any work.
            return Task.Run(() => obj.CompleteAsyncSign(OutStream, AsyncState));
        }

        /// <summary>
        /// The wrapped call reads OutBuffer and OutSize when it runs on the pool thread, not when
        /// this method is called. Because the array is passed by ref, the call is able to assign a
        /// different array to OutBuffer.m_Value. Read the result from the wrapper after awaiting,
        /// not through an array reference taken earlier.
        /// </summary>
        public static Task<int> CompleteAsyncSignAsync(this TElMessageSigner obj, ByRefParam<byte[]> OutBuffer, int OutStartIndex,ByRefParam<int> OutSize, TElDCAsyncState AsyncState)
        {
            return Task.Run(() => obj.CompleteAsyncSign(ref OutBuffer.m_Value, OutStartIndex, ref OutSize.m_Value, AsyncState));
        }

        /// <summary>
        /// This form takes an input stream together with the state. InCount is forwarded as is.
        /// </summary>
        public static Task<int> CompleteAsyncSignAsync(this TElMessageSigner obj, Stream InStream, Stream OutStream, TElDCAsyncState AsyncState, long InCount)
        {
            return Task.Run(() => obj.CompleteAsyncSign(InStream, OutStream, AsyncState, InCount));
        }

        /// <summary>
        /// The lambda captures InBuffer by reference, not as a copy, so its contents must stay
        /// unchanged until the task finishes.
        /// </summary>
        public static Task<int> CompleteAsyncSignAsync(this TElMessageSigner obj, byte[] InBuffer, int InStartIndex, int InSize, ByRefParam<byte[]> OutBuffer, int OutStartIndex,ByRefParam<int> OutSize, TElDCAsyncState AsyncState)
        {
            return Task.Run(() => obj.CompleteAsyncSign(InBuffer, InStartIndex, InSize, ref OutBuffer.m_Value, OutStartIndex, ref OutSize.m_Value, AsyncState));
        }

        /// <summary>
        /// This buffer form has no start indexes. OutBuffer and OutSize both come back through
        /// their wrappers.
        /// </summary>
        public static Task<int> CountersignAsync(this TElMessageSigner obj, byte[] InBuffer, ByRefParam<byte[]> OutBuffer,ByRefParam<int> OutSize)
        {
            return Task.Run(() => obj.Countersign(InBuffer, ref OutBuffer.m_Value, ref OutSize.m_Value));
        }

        /// <summary>
        /// The stream form writes OutStream on the pool thread. InCount is forwarded unchanged.
        /// </summary>
        public static Task<int> CountersignAsync(this TElMessageSigner obj, Stream InStream, Stream OutStream, long InCount)
        {
            return Task.Run(() => obj.Countersign(InStream, OutStream, InCount));
        }

        /// <summary>
        /// This calls the static ExtractAdditionalDataFromAsyncState with State. The result
        /// therefore depends on State and not on the settings of the signer instance.
        /// </summary>
        public static Task<byte[]> ExtractAdditionalDataFromAsyncStateAsync(this TElMessageSigner obj, TElDCAsyncState State)
        {
            return Task.Run(() => TElMessageSigner.ExtractAdditionalDataFromAsyncState(State));
        }

        /// <summary>
        /// This is the fullest buffer overload with output. The state the call creates is written
        /// into State.m_Value and can be read once the task completes, ready to pass to
        /// CompleteAsyncSignAsync.
        /// </summary>
        public static Task<int> InitiateAsyncSignAsync(this TElMessageSigner obj, byte[] InBuffer, int InStartIndex, int InSize, ByRefParam<byte[]> OutBuffer, int OutStartIndex, ByRefParam<int> OutSize, bool Detached, TElDCParameters Pars, byte[] AdditionalData, ByRefParam<TElDCAsyncState> State)
        {
            return Task.Run(() => obj.InitiateAsyncSign(InBuffer, InStartIndex, InSize, ref OutBuffer.m_Value, OutStartIndex, ref OutSize.m_Value, Detached, Pars, AdditionalData, ref State.m_Value));
        }

        /// <summary>
        /// This is the same as the preceding overload, except that AsyncSignMethod is also
        /// forwarded to the wrapped call.
        /// </summary>
        public static Task<int> InitiateAsyncSignAsync(this TElMessageSigner obj, byte[] InBuffer, int InStartIndex, int InSize, ByRefParam<byte[]> OutBuffer, int OutStartIndex, ByRefParam<int> OutSize, bool Detached, TElDCParameters Pars, TSBDCAsyncSignMethod AsyncSignMethod, byte[] AdditionalData, ByRefParam<TElDCAsyncState> State)
        {
            return Task.Run(() => obj.InitiateAsyncSign(InBuffer, InStartIndex, InSize, ref OutBuffer.m_Value, OutStartIndex, ref OutSize.m_Value, Detached, Pars, AsyncSignMethod, AdditionalData, ref State.m_Value));
        }

        /// <summary>
        /// This stream form has no output stream. The only value that comes back besides the int
        /// result is State.
        /// </summary>
        public static Task<int> InitiateAsyncSignAsync(this TElMessageSigner obj, Stream InStream, bool Detached, ByRefParam<TElDCAsyncState> State, long InCount)
        {
            return Task.Run(() => obj.InitiateAsyncSign(InStream, Detached, ref State.m_Value, InCount));
        }

        /// <summary>
        /// This buffer form has no output buffer, so State is the only value returned through a
        /// wrapper.
        /// </summary>
        public static Task<int> InitiateAsyncSignAsync(this TElMessageSigner obj, byte[] InBuffer, int InStartIndex, int InSize, bool Detached, ByRefParam<TElDCAsyncState> State)
        {
            return Task.Run(() => obj.InitiateAsyncSign(InBuffer, InStartIndex, InSize, Detached, ref State.m_Value));
        }

        /// <summary>
        /// AsyncSignMethod is forwarded unchanged. Nothing here inspects it.
        /// </summary>
        public static Task<int> InitiateAsyncSignAsync(this TElMessageSigner obj, Stream InStream, bool Detached, TSBDCAsyncSignMethod AsyncSignMethod, ByRefParam<TElDCAsyncState> State, long InCount)
        {
            return Task.Run(() => obj.InitiateAsyncSign(InStream, Detached, AsyncSignMethod, ref State.m_Value, InCount));
        }

        /// <summary>
        /// InStream and OutStream are both used on the pool thread, so neither should be shared
        /// with other work until the task has finished.
        /// </summary>
        public static Task<int> InitiateAsyncSignAsync(this TElMessageSigner obj, Stream InStream, Stream OutStream, bool Detached, ByRefParam<TElDCAsyncState> State, long InCount)
        {
            return Task.Run(() => obj.InitiateAsyncSign(InStream, OutStream, Detached, ref State.m_Value, InCount));
        }

        public static Task<int> InitiateAsyncSignAsync(this TElMessageSigner obj, byte[] InBuffer, int InStartIndex, int InSize, bool Detached, TSBDCAsyncSignMethod AsyncSignMethod, ByRefParam<TElDCAsyncState> State)
        {
            return Task.Run(() => obj.InitiateAsyncSign(InBuffer, InStartIndex, InSize, Detached, AsyncSignMethod, ref State.m_Value));
        }

        /// <summary>
        /// Pars and AdditionalData are captured by reference and read when the call runs, so later
        /// changes made before the task starts are visible to it.
        /// </summary>
        public static Task<int> InitiateAsyncSignAsync(this TElMessageSigner obj, Stream InStream, bool Detached, TElDCParameters Pars, byte[] AdditionalData, ByRefParam<TElDCAsyncState> State, long InCount)
        {
            return Task.Run(() => obj.InitiateAsyncSign(InStream, Detached, Pars, AdditionalData, ref State.m_Value, InCount));
        }

        public static Task<int> InitiateAsyncSignAsync(this TElMessageSigner obj, Stream InStream, Stream OutStream, bool Detached, TSBDCAsyncSignMethod AsyncSignMethod, ByRefParam<TElDCAsyncState> State, long InCount)
        {
            return Task.Run(() => obj.InitiateAsyncSign(InStream, OutStream, Detached, AsyncSignMethod, ref State.m_Value, InCount));
        }

        /// <summary>
        /// This is a buffer form with parameters and additional data but no output buffer.
        /// </summary>
        public static Task<int> InitiateAsyncSignAsync(this TElMessageSigner obj, byte[] InBuffer, int InStartIndex, int InSize, bool Detached, TElDCParameters Pars, byte[] AdditionalData, ByRefParam<TElDCAsyncState> State)
        {
            return Task.Run(() => obj.InitiateAsyncSign(InBuffer, InStartIndex, InSize, Detached, Pars, AdditionalData, ref State.m_Value));
        }

        /// <summary>
        /// This stream form forwards the signing method, parameters and additional data without an
        /// output stream.
        /// </summary>
        public static Task<int> InitiateAsyncSignAsync(this TElMessageSigner obj, Stream InStream, bool Detached, TElDCParameters Pars, TSBDCAsyncSignMethod AsyncSignMethod, byte[] AdditionalData, ByRefParam<TElDCAsyncState> State, long InCount)
        {
            return Task.Run(() => obj.InitiateAsyncSign(InStream, Detached, Pars, AsyncSignMethod, AdditionalData, ref State.m_Value, InCount));
        }

        /// <summary>
        /// This is the two-stream form with Pars and AdditionalData.
        /// </summary>
        public static Task<int> InitiateAsyncSignAsync(this TElMessageSigner obj, Stream InStream, Stream OutStream, bool Detached, TElDCParameters Pars, byte[] AdditionalData, ByRefParam<TElDCAsyncState> State, long InCount)
        {
            return Task.Run(() => obj.InitiateAsyncSign(InStream, OutStream, Detached, Pars, AdditionalData, ref State.m_Value, InCount));
        }

        /// <summary>
        /// Three wrappers are filled by one call here: OutBuffer, OutSize and State.
        /// </summary>
        public static Task<int> InitiateAsyncSignAsync(this TElMessageSigner obj, byte[] InBuffer, int InStartIndex, int InSize, ByRefParam<byte[]> OutBuffer, int OutStartIndex,ByRefParam<int> OutSize, bool Detached, ByRefParam<TElDCAsyncState> State)
        {
            return Task.Run(() => obj.InitiateAsyncSign(InBuffer, InStartIndex, InSize, ref OutBuffer.m_Value, OutStartIndex, ref OutSize.m_Value, Detached, ref State.m_Value));
        }

        /// <summary>
        /// This buffer form forwards every option but produces no output buffer.
        /// </summary>
        public static Task<int> InitiateAsyncSignAsync(this TElMessageSigner obj, byte[] InBuffer, int InStartIndex, int InSize, bool Detached, TElDCParameters Pars, TSBDCAsyncSignMethod AsyncSignMethod, byte[] AdditionalData, ByRefParam<TElDCAsyncState> State)
        {
            return Task.Run(() => obj.InitiateAsyncSign(InBuffer, InStartIndex, InSize, Detached, Pars, AsyncSignMethod, AdditionalData, ref State.m_Value));
        }

        /// <summary>
        /// This is the most complete stream overload; every argument is passed straight through.
        /// </summary>
        public static Task<int> InitiateAsyncSignAsync(this TElMessageSigner obj, Stream InStream, Stream OutStream, bool Detached, TElDCParameters Pars, TSBDCAsyncSignMethod AsyncSignMethod, byte[] AdditionalData, ByRefParam<TElDCAsyncState> State, long InCount)
        {
            return Task.Run(() => obj.InitiateAsyncSign(InStream, OutStream, Detached, Pars, AsyncSignMethod, AdditionalData, ref State.m_Value, InCount));
        }

        /// <summary>
        /// This is a buffer overload with output plus AsyncSignMethod; it takes no Pars or
        /// AdditionalData.
        /// </summary>
        public static Task<int> InitiateAsyncSignAsync(this TElMessageSigner obj, byte[] InBuffer, int InStartIndex, int InSize, ByRefParam<byte[]> OutBuffer, int OutStartIndex, ByRefParam<int> OutSize, bool Detached, TSBDCAsyncSignMethod AsyncSignMethod, ByRefParam<TElDCAsyncState> State)
        {
            return Task.Run(() => obj.InitiateAsyncSign(InBuffer, InStartIndex, InSize, ref OutBuffer.m_Value, OutStartIndex, ref OutSize.m_Value, Detached, AsyncSignMethod, ref State.m_Value));
        }

        /// <summary>
        /// This passes the whole InBuffer with no start index, and the call fills OutBuffer and
        /// OutSize through their wrappers.
        /// </summary>
        public static Task<int> SignAsync(this TElMessageSigner obj, byte[] InBuffer, ByRefParam<byte[]> OutBuffer, ByRefParam<int> OutSize, bool Detached)
        {
            return Task.Run(() => obj.Sign(InBuffer, ref OutBuffer.m_Value, ref OutSize.m_Value, Detached));
        }

        /// <summary>
        /// This is the one-step stream signature. Detached and InCount are forwarded as is.
        /// </summary>
        public static Task<int> SignAsync(this TElMessageSigner obj, Stream InStream, Stream OutStream, bool Detached, long InCount)
        {
            return Task.Run(() => obj.Sign(InStream, OutStream, Detached, InCount));
        }

        /// <summary>
        /// Here OutBuffer is a plain array rather than a wrapper, so the call can only fill the
        /// caller's array in place and cannot replace it. Only OutSize comes back through a
        /// wrapper.
        /// </summary>
        public static Task<int> SignAsync(this TElMessageSigner obj, byte[] InBuffer, int InStartIndex, int InSize, byte[] OutBuffer, int OutStartIndex, ByRefParam<int> OutSize, bool Detached)
        {
            return Task.Run(() => obj.Sign(InBuffer, InStartIndex, InSize, OutBuffer, OutStartIndex, ref OutSize.m_Value, Detached));
        }

        /// <summary>
        /// The signer is used from a pool thread, so calls on the same instance overlap unless each
        /// task is awaited before the next one starts.
        /// </summary>
        public static Task<int> TimestampAsync(this TElMessageSigner obj, Stream InStream, Stream OutStream, long InCount)
        {
            return Task.Run(() => obj.Timestamp(InStream, OutStream, InCount));
        }

        /// <summary>
        /// The buffer form of Timestamp returns its output array and size through the wrappers.
        /// </summary>
        public static Task<int> TimestampAsync(this TElMessageSigner obj, byte[] InBuffer, int InStartIndex, int InSize, ByRefParam<byte[]> OutBuffer, int OutStartIndex, ByRefParam<int> OutSize)
        {
            return Task.Run(() => obj.Timestamp(InBuffer, InStartIndex, InSize, ref OutBuffer.m_Value, OutStartIndex, ref OutSize.m_Value));
        }

        /// <summary>
        /// SigIndex is forwarded unchanged, and this method does not check its range.
        /// </summary>
        public static Task<int> TimestampCountersignatureAsync(this TElMessageSigner obj, Stream InStream, Stream OutStream, int SigIndex, long InCount)
        {
            return Task.Run(() => obj.TimestampCountersignature(InStream, OutStream, SigIndex, InCount));
        }

        /// <summary>
        /// This is the buffer form of TimestampCountersignature. Read OutBuffer and OutSize only
        /// after awaiting the task.
        /// </summary>
        public static Task<int> TimestampCountersignatureAsync(this TElMessageSigner obj, byte[] InBuffer, int InStartIndex, int InSize, ByRefParam<byte[]> OutBuffer, int OutStartIndex, ByRefParam<int> OutSize, int SigIndex)
        {
            return Task.Run(() => obj.TimestampCountersignature(InBuffer, InStartIndex, InSize, ref OutBuffer.m_Value, OutStartIndex, ref OutSize.m_Value, SigIndex));
        }
    }
}
