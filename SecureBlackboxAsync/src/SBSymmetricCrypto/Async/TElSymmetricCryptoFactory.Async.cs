/*
 * Gives TElSymmetricCryptoFactory asynchronous versions of its calls: each method runs one
 * CreateInstance, default-length lookup or support check on a thread-pool thread through Task.Run
 * and returns that call's result as the task's result. Out values travel through ByRefParam
 * holders, whose m_Value fields the wrapped call receives by ref, so they hold meaningful values
 * only after the task completes.
 */
using System;
using SBConstants;
using SBTypes;
using SBUtils;
using SBSymmetricCrypto;

namespace SBSymmetricCrypto.Async
{
	public static class TElSymmetricCryptoFactory_AsyncExtensions
	{
		public static System.Threading.Tasks.Task<SBSymmetricCrypto.TElSymmetricCrypto> CreateInstanceAsync(this SBSymmetricCrypto.TElSymmetricCryptoFactory obj, byte[] OID, SBSymmetricCrypto.TSBSymmetricCryptoMode Mode)
		{
			// The task's result is whatever CreateInstance returns for this OID and mode. Any
			// exception it throws is rethrown when the task is awaited.
			return System.Threading.Tasks.Task.Run<SBSymmetricCrypto.TElSymmetricCrypto>(() => obj.CreateInstance(OID, Mode));
		}

		public static System.Threading.Tasks.Task<SBSymmetricCrypto.TElSymmetricCrypto> CreateInstanceAsync(this SBSymmetricCrypto.TElSymmetricCryptoFactory obj, Int32 Alg, SBSymmetricCrypto.TSBSymmetricCryptoMode Mode)
		{
			return System.Threading.Tasks.Task.Run<SBSymmetricCrypto.TElSymmetricCrypto>(() => obj.CreateInstance(Alg, Mode));
		}

		public static System.Threading.Tasks.Task<SBSymmetricCrypto.TElSymmetricCrypto> CreateInstanceAsync(this SBSymmetricCrypto.TElSymmetricCryptoFactory obj, Int32 Alg, Int32 Mac, SBSymmetricCrypto.TSBSymmetricCryptoMode Mode)
		{
			// The Mac argument is forwarded alongside Alg and Mode to the three-argument
			// CreateInstance.
			return System.Threading.Tasks.Task.Run<SBSymmetricCrypto.TElSymmetricCrypto>(() => obj.CreateInstance(Alg, Mac, Mode));
		}


		public static System.Threading.Tasks.Task<Boolean> GetDefaultKeyAndBlockLengthsAsync(this TElSymmetricCryptoFactory obj, byte[] OID, ByRefParam<Int32> KeyLen, ByRefParam<Int32> BlockLen)
		{
			// The wrapped call gets KeyLen.m_Value and BlockLen.m_Value by ref when the task runs.
			// Read them, and the Boolean result, only after the task completes.
			return System.Threading.Tasks.Task.Run<Boolean>(() => obj.GetDefaultKeyAndBlockLengths(OID, ref KeyLen.m_Value, ref BlockLen.m_Value));
		}

		public static System.Threading.Tasks.Task<Boolean> GetDefaultKeyAndBlockLengthsAsync(this TElSymmetricCryptoFactory obj, Int32 Alg, ByRefParam<Int32> KeyLen, ByRefParam<Int32> BlockLen)
		{
			return System.Threading.Tasks.Task.Run<Boolean>(() => obj.GetDefaultKeyAndBlockLengths(Alg, ref KeyLen.m_Value, ref BlockLen.m_Value));
		}

		public static System.Threading.Tasks.Task<Boolean> IsAlgorithmSupportedAsync(this TElSymmetricCryptoFactory obj, byte[] OID)
		{
			return System.Threading.Tasks.Task.Run<Boolean>(() => obj.IsAlgorithmSupported(OID));
		}

		public static System.Threading.Tasks.Task<Boolean> IsAlgorithmSupportedAsync(this TElSymmetricCryptoFactory obj, Int32 Alg)
		{
			// This is the same support check, keyed by an integer algorithm identifier instead of
			// an OID.
			return System.Threading.Tasks.Task.Run<Boolean>(() => obj.IsAlgorithmSupported(Alg));
		}

	}
}
