/*
 * Gives TElSymmetricCrypto asynchronous versions of its calls by running each synchronous encrypt,
 * decrypt, AEAD, update, finalize or initialize call on a thread-pool thread through Task.Run and
 * returning that task. Arguments that the wrapped call takes by ref travel in ByRefParam holders:
 * the lambda passes their m_Value fields by ref, so results land in the holders and should be read
 * only after the task completes. Nothing here orders the tasks, so an initialize, update, finalize
 * sequence on one object needs each task awaited before the next one starts. Exceptions from the
 * wrapped call surface through the returned task.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using SBConstants;
using SBTypes;
using SBUtils;
using SBSymmetricCrypto;

namespace SBSymmetricCrypto.Async
{
	public static class TElSymmetricCrypto_AsyncExtensions
	{
		/// <summary>
		/// The streams are read and written on the pool thread, so the caller should leave them
		/// alone until the task completes. InCount is passed through unchanged.
		/// </summary>
		public static System.Threading.Tasks.Task DecryptAsync(this SBSymmetricCrypto.TElSymmetricCrypto obj, System.IO.Stream InStream, System.IO.Stream OutStream, Int32 InCount)
		{
			return System.Threading.Tasks.Task.Run(() => obj.Decrypt(InStream, OutStream, InCount));
		}

		/// <summary>
		/// The receiver obj is ignored: the lambda calls the static Decrypt with the given
		/// algorithm, key, IV and mode, and the task's result is the array that call returns.
		/// </summary>
		public static System.Threading.Tasks.Task<byte[]> DecryptAsync(this SBSymmetricCrypto.TElSymmetricCrypto obj, Int32 AlgID, byte[] Key, byte[] IV, SBSymmetricCrypto.TSBSymmetricCryptoMode Mode, byte[] Buffer)
		{
			return System.Threading.Tasks.Task.Run(() => TElSymmetricCrypto.Decrypt(AlgID, Key, IV, Mode, Buffer));
		}

		public static System.Threading.Tasks.Task DecryptAsync(this SBSymmetricCrypto.TElSymmetricCrypto obj,
			byte[] InBuffer,
			Int32 InIndex,
			Int32 InSize,
			ByRefParam<byte[]> OutBuffer,
			Int32 OutIndex,
			ByRefParam<Int32> OutSize)
		{
			// OutBuffer.m_Value and OutSize.m_Value are taken by ref inside the lambda, so they
			// are read when the task runs, not when this method is called, and the call writes
			// straight into the holders. A value read before the task completes is still the old
			// one, such as a 0 the caller stored in OutSize.
			return System.Threading.Tasks.Task.Run(() => obj.Decrypt(InBuffer, InIndex, InSize, ref OutBuffer.m_Value, OutIndex, ref OutSize.m_Value));
		}

		public static System.Threading.Tasks.Task<byte[]> DecryptAsync(this SBSymmetricCrypto.TElSymmetricCrypto obj, Int32 AlgID, byte[] Key, byte[] IV, SBSymmetricCrypto.TSBSymmetricCryptoMode Mode, byte[] Buffer, Int32 Offset, Int32 Count)
		{
			// Offset and Count are passed through unchanged to the static overload, and obj is
			// ignored here as well.
			return System.Threading.Tasks.Task.Run(() => TElSymmetricCrypto.Decrypt(AlgID, Key, IV, Mode, Buffer, Offset, Count));
		}

		public static System.Threading.Tasks.Task DecryptAEADAsync(this SBSymmetricCrypto.TElSymmetricCrypto obj,
			byte[] AssociatedData,
			Int32 ADataIndex,
			Int32 ADataSize,
			byte[] InBuffer,
			Int32 InIndex,
			Int32 InSize,
			ByRefParam<byte[]> OutBuffer,
			Int32 OutIndex,
			ByRefParam<Int32> OutSize)
		{
			// Associated data with its index and size comes first, then the input range. Outputs
			// come back through the two holders in the same way as DecryptAsync.
			return System.Threading.Tasks.Task.Run(() => obj.DecryptAEAD(AssociatedData, ADataIndex, ADataSize, InBuffer, InIndex, InSize, ref OutBuffer.m_Value, OutIndex, ref OutSize.m_Value));
		}

		public static System.Threading.Tasks.Task DecryptUpdateAsync(this SBSymmetricCrypto.TElSymmetricCrypto obj,
			byte[] InBuffer,
			Int32 InIndex,
			Int32 InSize,
			ByRefParam<byte[]> OutBuffer,
			Int32 OutIndex,
			ByRefParam<Int32> OutSize)
		{
			// Nothing here waits for earlier tasks, so await each update before starting the next
			// update or the finalize on the same obj.
			return System.Threading.Tasks.Task.Run(() => obj.DecryptUpdate(InBuffer, InIndex, InSize, ref OutBuffer.m_Value, OutIndex, ref OutSize.m_Value));
		}

		public static System.Threading.Tasks.Task DecryptUpdateWin32Async(this SBSymmetricCrypto.TElSymmetricCrypto obj,
			byte[] InBuffer,
			Int32 InIndex,
			Int32 InSize,
			ByRefParam<byte[]> OutBuffer,
			Int32 OutIndex,
			ByRefParam<Int32> OutSize)
		{
			// Wrapped in the same way as DecryptUpdateAsync, with the outputs returned through the
			// same two holders.
			return System.Threading.Tasks.Task.Run(() => obj.DecryptUpdateWin32(InBuffer, InIndex, InSize, ref OutBuffer.m_Value, OutIndex, ref OutSize.m_Value));
		}

		public static System.Threading.Tasks.Task EncryptAsync(this SBSymmetricCrypto.TElSymmetricCrypto obj, System.IO.Stream InStream, System.IO.Stream OutStream)
		{
			return System.Threading.Tasks.Task.Run(() => obj.Encrypt(InStream, OutStream));
		}


		public static System.Threading.Tasks.Task<byte[]> EncryptAsync(this SBSymmetricCrypto.TElSymmetricCrypto obj, Int32 AlgID, byte[] Key, byte[] IV, SBSymmetricCrypto.TSBSymmetricCryptoMode Mode, byte[] Buffer)
		{
			// Like the static DecryptAsync, this ignores obj and returns the array produced by the
			// static Encrypt.
			return System.Threading.Tasks.Task.Run(() => TElSymmetricCrypto.Encrypt(AlgID, Key, IV, Mode, Buffer));
		}


		public static System.Threading.Tasks.Task EncryptAsync(this SBSymmetricCrypto.TElSymmetricCrypto obj,
			byte[] InBuffer,
			Int32 InIndex,
			Int32 InSize,
			ByRefParam<byte[]> OutBuffer,
			Int32 OutIndex,
			ByRefParam<Int32> OutSize)
		{
			return System.Threading.Tasks.Task.Run(() => obj.Encrypt(InBuffer, InIndex, InSize, ref OutBuffer.m_Value, OutIndex, ref OutSize.m_Value));
		}


		public static System.Threading.Tasks.Task<byte[]> EncryptAsync(this SBSymmetricCrypto.TElSymmetricCrypto obj, Int32 AlgID, byte[] Key, byte[] IV, SBSymmetricCrypto.TSBSymmetricCryptoMode Mode, byte[] Buffer, Int32 Offset, Int32 Count)
		{
			return System.Threading.Tasks.Task.Run(() => TElSymmetricCrypto.Encrypt(AlgID, Key, IV, Mode, Buffer, Offset, Count));
		}


		public static System.Threading.Tasks.Task EncryptAEADAsync(this SBSymmetricCrypto.TElSymmetricCrypto obj,
			byte[] AssociatedData,
			Int32 ADataIndex,
			Int32 ADataSize,
			byte[] InBuffer,
			Int32 InIndex,
			Int32 InSize,
			ByRefParam<byte[]> OutBuffer,
			Int32 OutIndex,
			ByRefParam<Int32> OutSize)
		{
			// Associated data and input ranges are forwarded unchanged. The encrypted output
			// arrives in OutBuffer.m_Value and its size in OutSize.m_Value once the task
			// completes.
			return System.Threading.Tasks.Task.Run(() => obj.EncryptAEAD(AssociatedData, ADataIndex, ADataSize, InBuffer, InIndex, InSize, ref OutBuffer.m_Value, OutIndex, ref OutSize.m_Value));
		}

		public static System.Threading.Tasks.Task EncryptUpdateAsync(this SBSymmetricCrypto.TElSymmetricCrypto obj,
			byte[] InBuffer,
			Int32 InIndex,
			Int32 InSize,
			ByRefParam<byte[]> OutBuffer,
			Int32 OutIndex,
			ByRefParam<Int32> OutSize)
		{
			return System.Threading.Tasks.Task.Run(() => obj.EncryptUpdate(InBuffer, InIndex, InSize, ref OutBuffer.m_Value, OutIndex, ref OutSize.m_Value));
		}


		public static System.Threading.Tasks.Task FinalizeDecryptionAsync(this SBSymmetricCrypto.TElSymmetricCrypto obj, ByRefParam<byte[]> OutBuffer, Int32 OutIndex, ByRefParam<Int32> OutSize)
		{
			// The output is written through the holders, so await this only after the last update
			// task on the same object has finished.
			return System.Threading.Tasks.Task.Run(() => obj.FinalizeDecryption(ref OutBuffer.m_Value, OutIndex, ref OutSize.m_Value));
		}

		public static System.Threading.Tasks.Task FinalizeEncryptionAsync(this SBSymmetricCrypto.TElSymmetricCrypto obj, ByRefParam<byte[]> OutBuffer, Int32 OutIndex, ByRefParam<Int32> OutSize)
		{
			return System.Threading.Tasks.Task.Run(() => obj.FinalizeEncryption(ref OutBuffer.m_Value, OutIndex, ref OutSize.m_Value));
		}

		public static System.Threading.Tasks.Task InitializeDecryptionAsync(this SBSymmetricCrypto.TElSymmetricCrypto obj)
		{
			// The task completes only after the wrapped call returns, so await it before starting
			// any update task on the same object.
			return System.Threading.Tasks.Task.Run(() => obj.InitializeDecryption());
		}

		public static System.Threading.Tasks.Task InitializeEncryptionAsync(this SBSymmetricCrypto.TElSymmetricCrypto obj)
		{
			return System.Threading.Tasks.Task.Run(() => obj.InitializeEncryption());
		}

	}
}
