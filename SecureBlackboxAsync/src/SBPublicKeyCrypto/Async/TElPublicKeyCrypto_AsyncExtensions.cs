/*
 * Lets callers await TElPublicKeyCrypto operations by running each synchronous call on a
 * thread-pool thread through Task.Run and returning that task. The returned task finishes when the
 * call returns, carries its return value when there is one, and holds any exception the call
 * throws as a fault. Parameters that the underlying method takes by ref are passed as ByRefParam
 * holders instead, because an async method cannot take ref parameters. Begin and End calls keep
 * their state on the same obj, so callers must await each task before starting the next call on
 * that instance, since nothing here orders them.
 */
using System.Threading.Tasks;

using SBArrayUtil;
using SBCMS;
using SBConstants;
using SBUtils;
using SBTypes;
using SBAlgorithmIdentifier;
using SBCustomCrypto;
using SBPrivateKeyInfo;

namespace SBPublicKeyCrypto.Async
{
	/// <summary>
	/// Extension methods only; the class holds no fields, so all state lives in the
	/// TElPublicKeyCrypto instance passed as obj.
	/// </summary>
	public static class TElPublicKeyCrypto_AsyncExtensions
	{
		/// <summary>
		/// The lambda captures obj and the streams, so they are used whenever the pool thread runs
		/// it, not when this method returns. A null obj does not throw here; the
		/// NullReferenceException is raised inside the lambda and faults the returned task.
		/// </summary>
		public static Task BeginDecryptAsync(this TElPublicKeyCrypto obj, System.IO.Stream InStream, System.IO.Stream OutStream, int Count)
		{
			return System.Threading.Tasks.Task.Run(() => obj.BeginDecrypt(InStream, OutStream, Count));
		}

		/// <summary>
		/// The lambda captures the array reference, not a copy, so bytes changed after this call
		/// but before the task runs reach the underlying call.
		/// </summary>
		public static Task BeginDecryptAsync(this TElPublicKeyCrypto obj, byte[] InBuffer, int InIndex, int InSize)
		{
			return System.Threading.Tasks.Task.Run(() => obj.BeginDecrypt(InBuffer, InIndex, InSize));
		}

		public static Task BeginEncryptAsync(this TElPublicKeyCrypto obj, System.IO.Stream InStream, System.IO.Stream OutStream, int Count)
		{
			return System.Threading.Tasks.Task.Run(() => obj.BeginEncrypt(InStream, OutStream, Count));
		}

		public static Task BeginEncryptAsync(this TElPublicKeyCrypto obj, byte[] InBuffer, int InIndex, int InSize)
		{
			return System.Threading.Tasks.Task.Run(() => obj.BeginEncrypt(InBuffer, InIndex, InSize));
		}

		public static Task BeginSignAsync(this TElPublicKeyCrypto obj, System.IO.Stream InStream, System.IO.Stream OutStream, int Count)
		{
			return System.Threading.Tasks.Task.Run(() => obj.BeginSign(InStream, OutStream, Count));
		}

		public static Task BeginSignAsync(this TElPublicKeyCrypto obj, byte[] InBuffer, int InIndex, int InSize)
		{
			return System.Threading.Tasks.Task.Run(() => obj.BeginSign(InBuffer, InIndex, InSize));
		}

		public static Task BeginSignDetachedAsync(this TElPublicKeyCrypto obj, System.IO.Stream InStream, System.IO.Stream OutStream, int Count)
		{
			return System.Threading.Tasks.Task.Run(() => obj.BeginSignDetached(InStream, OutStream, Count));
		}

		public static Task BeginSignDetachedAsync(this TElPublicKeyCrypto obj, byte[] InBuffer, int InIndex, int InSize)
		{
			return System.Threading.Tasks.Task.Run(() => obj.BeginSignDetached(InBuffer, InIndex, InSize));
		}

		public static Task BeginVerifyAsync(this TElPublicKeyCrypto obj, System.IO.Stream InStream, System.IO.Stream OutStream, int Count)
		{
			return System.Threading.Tasks.Task.Run(() => obj.BeginVerify(InStream, OutStream, Count));
		}

		public static Task BeginVerifyAsync(this TElPublicKeyCrypto obj, byte[] InBuffer, int InIndex, int InSize)
		{
			return System.Threading.Tasks.Task.Run(() => obj.BeginVerify(InBuffer, InIndex, InSize));
		}

		/// <summary>
		/// Takes both a data stream and a signature stream, with separate counts for each, and
		/// forwards all four values unchanged.
		/// </summary>
		public static Task BeginVerifyDetachedAsync(this TElPublicKeyCrypto obj, System.IO.Stream InStream, System.IO.Stream SigStream, int InCount, int SigCount)
		{
			return System.Threading.Tasks.Task.Run(() => obj.BeginVerifyDetached(InStream, SigStream, InCount, SigCount));
		}

		public static Task BeginVerifyDetachedAsync(this TElPublicKeyCrypto obj, byte[] InBuffer, int InIndex, int InSize, byte[] SigBuffer, int SigIndex, int SigSize)
		{
			return System.Threading.Tasks.Task.Run(() => obj.BeginVerifyDetached(InBuffer, InIndex, InSize, SigBuffer, SigIndex, SigSize));
		}

		/// <summary>
		/// Runs on a pool thread like the other calls, so it may run at the same time as an
		/// operation already started from another task; how the instance handles that is up to
		/// CancelAsyncOperation.
		/// </summary>
		public static Task CancelAsyncOperationAsync(this TElPublicKeyCrypto obj)
		{
			return System.Threading.Tasks.Task.Run(() => obj.CancelAsyncOperation());
		}

		public static Task DecryptAsync(this TElPublicKeyCrypto obj, System.IO.Stream InStream, System.IO.Stream OutStream, int Count)
		{
			return System.Threading.Tasks.Task.Run(() => obj.Decrypt(InStream, OutStream, Count));
		}

		/// <summary>
		/// The ref arguments point at each holder's m_Value field, so values the underlying Decrypt
		/// writes back are read from OutBuffer.m_Value and OutSize.m_Value after the task
		/// completes. If either holder is null, taking the field reference throws inside the lambda
		/// and the task faults.
		/// </summary>
		public static Task DecryptAsync(this TElPublicKeyCrypto obj, byte[] InBuffer, int InIndex, int InSize, ByRefParam<byte[]> OutBuffer, int OutIndex, ByRefParam<int> OutSize)
		{
			return System.Threading.Tasks.Task.Run(() => obj.Decrypt(InBuffer, InIndex, InSize, ref OutBuffer.m_Value, OutIndex, ref OutSize.m_Value));
		}

		/// <summary>
		/// The returned task's Result is the TElKeyMaterial produced by DecryptKey; the algorithm
		/// OID and parameter arrays are forwarded as given.
		/// </summary>
		public static Task<TElKeyMaterial> DecryptKeyAsync(this TElPublicKeyCrypto obj, byte[] EncKey, int EncKeyStartIndex, int EncKeySize, byte[] EncKeyAlgOID, byte[] EncKeyAlgParams)
		{
			return System.Threading.Tasks.Task.Run(() => obj.DecryptKey(EncKey, EncKeyStartIndex, EncKeySize, EncKeyAlgOID, EncKeyAlgParams));
		}

		public static Task EncryptAsync(this TElPublicKeyCrypto obj, System.IO.Stream InStream, System.IO.Stream OutStream, int Count)
		{
			return System.Threading.Tasks.Task.Run(() => obj.Encrypt(InStream, OutStream, Count));
		}

		/// <summary>
		/// Output is delivered the same way as in DecryptAsync: through the m_Value fields of the
		/// two holders once the task has finished.
		/// </summary>
		public static Task EncryptAsync(this TElPublicKeyCrypto obj, byte[] InBuffer, int InIndex, int InSize, ByRefParam<byte[]> OutBuffer, int OutIndex, ByRefParam<int> OutSize)
		{
			return System.Threading.Tasks.Task.Run(() => obj.Encrypt(InBuffer, InIndex, InSize, ref OutBuffer.m_Value, OutIndex, ref OutSize.m_Value));
		}

		/// <summary>
		/// Forms a pair with BeginDecryptAsync on the same obj; the Begin task should be awaited
		/// first, because both would otherwise run on separate pool threads with no set order.
		/// </summary>
		public static Task EndDecryptAsync(this TElPublicKeyCrypto obj)
		{
			return System.Threading.Tasks.Task.Run(() => obj.EndDecrypt());
		}

		/// <summary>
		/// The bool returned by EndDecrypt becomes the task's Result, while the output bytes and
		/// size arrive through the holders' m_Value fields.
		/// </summary>
		public static Task<bool> EndDecryptAsync(this TElPublicKeyCrypto obj, ByRefParam<byte[]> OutBuffer, int OutIndex, ByRefParam<int> OutSize)
		{
			return System.Threading.Tasks.Task.Run(() => obj.EndDecrypt(ref OutBuffer.m_Value, OutIndex, ref OutSize.m_Value));
		}

		public static Task EndEncryptAsync(this TElPublicKeyCrypto obj)
		{
			return System.Threading.Tasks.Task.Run(() => obj.EndEncrypt());
		}

		public static Task<bool> EndEncryptAsync(this TElPublicKeyCrypto obj, ByRefParam<byte[]> OutBuffer, int OutIndex, ByRefParam<int> OutSize)
		{
			return System.Threading.Tasks.Task.Run(() => obj.EndEncrypt(ref OutBuffer.m_Value, OutIndex, ref OutSize.m_Value));
		}

		public static Task EndSignAsync(this TElPublicKeyCrypto obj)
		{
			return System.Threading.Tasks.Task.Run(() => obj.EndSign());
		}

		public static Task<bool> EndSignAsync(this TElPublicKeyCrypto obj, ByRefParam<byte[]> OutBuffer, int OutIndex, ByRefParam<int> OutSize)
		{
			return System.Threading.Tasks.Task.Run(() => obj.EndSign(ref OutBuffer.m_Value, OutIndex, ref OutSize.m_Value));
		}

		public static Task EndSignDetachedAsync(this TElPublicKeyCrypto obj)
		{
			return System.Threading.Tasks.Task.Run(() => obj.EndSignDetached());
		}

		public static Task<bool> EndSignDetachedAsync(this TElPublicKeyCrypto obj, ByRefParam<byte[]> OutBuffer, int OutIndex, ByRefParam<int> OutSize)
		{
			return System.Threading.Tasks.Task.Run(() => obj.EndSignDetached(ref OutBuffer.m_Value, OutIndex, ref OutSize.m_Value));
		}

		/// <summary>
		/// Unlike the other End calls without parameters, this one yields the
		/// TSBPublicKeyVerificationResult that EndVerify returns.
		/// </summary>
		public static Task<TSBPublicKeyVerificationResult> EndVerifyAsync(this TElPublicKeyCrypto obj)
		{
			return System.Threading.Tasks.Task.Run(() => obj.EndVerify());
		}

		/// <summary>
		/// Returns two results: the bool as the task's Result and the verification result written
		/// into VerificationResult.m_Value, alongside the output buffer and size.
		/// </summary>
		public static Task<bool> EndVerifyAsync(this TElPublicKeyCrypto obj, ByRefParam<byte[]> OutBuffer, int OutIndex, ByRefParam<int> OutSize, ByRefParam<TSBPublicKeyVerificationResult> VerificationResult)
		{
			return System.Threading.Tasks.Task.Run(() => obj.EndVerify(ref OutBuffer.m_Value, OutIndex, ref OutSize.m_Value, ref VerificationResult.m_Value));
		}

		/// <summary>
		/// Completes a detached verification begun with BeginVerifyDetachedAsync and yields its
		/// verification result.
		/// </summary>
		public static Task<TSBPublicKeyVerificationResult> EndVerifyDetachedAsync(this TElPublicKeyCrypto obj)
		{
			return System.Threading.Tasks.Task.Run(() => obj.EndVerifyDetached());
		}

		/// <summary>
		/// Hands the algorithm identifier to obj on a pool thread; any later call that depends on
		/// these parameters should wait for this task.
		/// </summary>
		public static Task LoadParametersAsync(this TElPublicKeyCrypto obj, TElAlgorithmIdentifier AlgorithmIdentifier)
		{
			return System.Threading.Tasks.Task.Run(() => obj.LoadParameters(AlgorithmIdentifier));
		}

		/// <summary>
		/// Writes obj's parameters into the passed identifier, so the caller should read
		/// AlgorithmIdentifier only after awaiting.
		/// </summary>
		public static Task SaveParametersAsync(this TElPublicKeyCrypto obj, TElAlgorithmIdentifier AlgorithmIdentifier)
		{
			return System.Threading.Tasks.Task.Run(() => obj.SaveParameters(AlgorithmIdentifier));
		}

		public static Task SignAsync(this TElPublicKeyCrypto obj, System.IO.Stream InStream, System.IO.Stream OutStream, int Count)
		{
			return System.Threading.Tasks.Task.Run(() => obj.Sign(InStream, OutStream, Count));
		}

		/// <summary>
		/// Same holder pattern as DecryptAsync: the signature bytes and their size are read from
		/// the m_Value fields after the task completes.
		/// </summary>
		public static Task SignAsync(this TElPublicKeyCrypto obj, byte[] InBuffer, int InIndex, int InSize, ByRefParam<byte[]> OutBuffer, int OutIndex, ByRefParam<int> OutSize)
		{
			return System.Threading.Tasks.Task.Run(() => obj.Sign(InBuffer, InIndex, InSize, ref OutBuffer.m_Value, OutIndex, ref OutSize.m_Value));
		}

		public static Task SignDetachedAsync(this TElPublicKeyCrypto obj, System.IO.Stream InStream, System.IO.Stream OutStream, int Count)
		{
			return System.Threading.Tasks.Task.Run(() => obj.SignDetached(InStream, OutStream, Count));
		}

		/// <summary>
		/// Uses the same holder-based output as SignAsync; OutBuffer.m_Value and OutSize.m_Value
		/// are set only once the task has finished.
		/// </summary>
		public static Task SignDetachedAsync(this TElPublicKeyCrypto obj, byte[] InBuffer, int InIndex, int InSize, ByRefParam<byte[]> OutBuffer, int OutIndex, ByRefParam<int> OutSize)
		{
			return System.Threading.Tasks.Task.Run(() => obj.SignDetached(InBuffer, InIndex, InSize, ref OutBuffer.m_Value, OutIndex, ref OutSize.m_Value));
		}

		public static Task<TSBPublicKeyVerificationResult> VerifyAsync(this TElPublicKeyCrypto obj, System.IO.Stream InStream, System.IO.Stream OutStream, int Count)
		{
			return System.Threading.Tasks.Task.Run(() => obj.Verify(InStream, OutStream, Count));
		}

		/// <summary>
		/// Yields two outputs: the verification result as the task's Result and the recovered data
		/// through OutBuffer.m_Value and OutSize.m_Value.
		/// </summary>
		public static Task<TSBPublicKeyVerificationResult> VerifyAsync(this TElPublicKeyCrypto obj, byte[] InBuffer, int InIndex, int InSize, ByRefParam<byte[]> OutBuffer, int OutIndex, ByRefParam<int> OutSize)
		{
			return System.Threading.Tasks.Task.Run(() => obj.Verify(InBuffer, InIndex, InSize, ref OutBuffer.m_Value, OutIndex, ref OutSize.m_Value));
		}

		public static Task<TSBPublicKeyVerificationResult> VerifyDetachedAsync(this TElPublicKeyCrypto obj, System.IO.Stream InStream, System.IO.Stream SigStream, int InCount, int SigCount)
		{
			return System.Threading.Tasks.Task.Run(() => obj.VerifyDetached(InStream, SigStream, InCount, SigCount));
		}

		/// <summary>
		/// Both the data and signature arrays are captured by reference along with their index and
		/// size, so neither should be changed until the task has completed.
		/// </summary>
		public static Task<TSBPublicKeyVerificationResult> VerifyDetachedAsync(this TElPublicKeyCrypto obj, byte[] InBuffer, int InIndex, int InSize, byte[] SigBuffer, int SigIndex, int SigSize)
		{
			return System.Threading.Tasks.Task.Run(() => obj.VerifyDetached(InBuffer, InIndex, InSize, SigBuffer, SigIndex, SigSize));
		}
	}
}
