using System;
using System.Threading.Tasks;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography;
using System.Resources;
using SBHashFunction;
using SBUtils;
using SBHashFunction.Async;

namespace SBHashFunction.Async
{
	/// <summary>
	/// Each method runs the matching TElHashFunction member on a thread-pool thread through
	/// Task.Run. An exception thrown there is stored in the task and rethrown only when it is
	/// awaited. No method takes a cancellation token, so a started call always runs to completion.
	/// </summary>
	public static class TElHashFunction_AsyncExtensions
	{
		#region Methods

		/// <summary>
		/// Clones this object instance. 
		/// </summary>
		/// <returns>Created clone.</returns>
		public static Task<SBHashFunction.TElHashFunction> CloneAsync(this SBHashFunction.TElHashFunction obj)
		{
			// The clone reflects obj as it is when the pool thread runs, so await any pending
			// UpdateAsync or ResetAsync on obj first.
			return Task.Run(() => obj.Clone());
		}

		/// <summary>
		/// Finalizes hash calculation. 
		/// </summary>
		/// <returns>Calculated hash.</returns>
		public static Task<byte[]> FinishAsync(this SBHashFunction.TElHashFunction obj)
		{
			// Await every pending UpdateAsync on obj before this call, otherwise Finish may run
			// before or alongside those updates.
			return Task.Run(() => obj.Finish());
		}

		/// <summary>
		/// Gets a digest size based on a given algorithm OID. 
		/// </summary>
		/// <returns>Digest size in bits.</returns>
		public static Task<Int32> GetDigestSizeBitsAsync(this SBHashFunction.TElHashFunction obj, Byte[] OID, SBCryptoProv.TElCustomCryptoProvider CryptoProvider)
		{
			// GetDigestSizeBits is called statically, so obj is never read and may be null. The
			// same holds for every overload here that calls TElHashFunction by type name.
			return Task.Run(() => SBHashFunction.TElHashFunction.GetDigestSizeBits(OID, CryptoProvider));
		}

		/// <summary>
		/// Gets a digest size based on a given algorithm OID. 
		/// </summary>
		/// <returns>Digest size in bits.</returns>
		public static Task<Int32> GetDigestSizeBitsAsync(this SBHashFunction.TElHashFunction obj, Int32 Algorithm, SBCryptoProv.TElCustomCryptoProvider CryptoProvider)
		{
			return Task.Run(() => SBHashFunction.TElHashFunction.GetDigestSizeBits(Algorithm, CryptoProvider));
		}

		/// <summary>
		/// Gets a digest size based on a given algorithm OID. 
		/// </summary>
		/// <returns>Digest size in bits.</returns>
		public static Task<Int32> GetDigestSizeBitsAsync(this SBHashFunction.TElHashFunction obj, Byte[] OID, SBCryptoProv.TElCustomCryptoProviderManager Manager, SBCryptoProv.TElCustomCryptoProvider CryptoProvider)
		{
			return Task.Run(() => SBHashFunction.TElHashFunction.GetDigestSizeBits(OID, Manager, CryptoProvider));
		}

		/// <summary>
		/// Gets a digest size based on a given algorithm OID. 
		/// </summary>
		/// <returns>Digest size in bits.</returns>
		public static Task<Int32> GetDigestSizeBitsAsync(this SBHashFunction.TElHashFunction obj, Int32 Algorithm, SBCryptoProv.TElCustomCryptoProviderManager Manager, SBCryptoProv.TElCustomCryptoProvider CryptoProvider)
		{
			return Task.Run(() => SBHashFunction.TElHashFunction.GetDigestSizeBits(Algorithm, Manager, CryptoProvider));
		}

		/// <summary>
		/// Immediately calculates a digest for a given buffer. 
		/// </summary>
		/// <param name="Buffer">A source byte array containing the data to calculate a digest for.</param>
		/// <returns>Computed hash.</returns>
		public static Task<byte[]> HashAsync(this SBHashFunction.TElHashFunction obj, Int32 Algorithm, byte[] Buffer)
		{
			// Buffer is captured by reference, not copied, so changes made before the pool thread
			// reads it alter the digest. Keep it unchanged until the task completes.
			return Task.Run(() => SBHashFunction.TElHashFunction.Hash(Algorithm, Buffer));
		}

		/// <summary>
		/// Immediately calculates a digest for a given buffer. 
		/// </summary>
		/// <param name="Buffer">A source byte array containing the data to calculate a digest for.</param>
		/// <returns>Computed hash.</returns>
		public static Task<byte[]> HashAsync(this SBHashFunction.TElHashFunction obj, Int32 Algorithm, TElHMACKeyMaterial Key, byte[] Buffer)
		{
			// Key and Buffer are both read on the pool thread, so neither should be altered or
			// cleared until the task completes.
			return Task.Run(() => SBHashFunction.TElHashFunction.Hash(Algorithm, Key, Buffer));
		}

		/// <summary>
		/// Immediately calculates a digest for specified chunk of your data. 
		/// </summary>
		/// <param name="Buffer">A source byte array containing the data to calculate a digest for.</param>
		/// <param name="Offset">An offset from the beginning of your buffer to the first byte that must participate in calculations.</param>
		/// <param name="Count">The number of bytes to be used in calculations.</param>
		/// <returns>Computed hash.</returns>
		public static Task<byte[]> HashAsync(this SBHashFunction.TElHashFunction obj, Int32 Algorithm, byte[] Buffer, Int32 Offset, Int32 Count)
		{
			// Offset and Count are not checked here. A bad range is reported, if at all, by Hash
			// and therefore only on await.
			return Task.Run(() => SBHashFunction.TElHashFunction.Hash(Algorithm, Buffer, Offset, Count));
		}

		/// <summary>
		/// Immediately calculates a digest for specified chunk of your data. 
		/// </summary>
		/// <param name="Buffer">A source byte array containing the data to calculate a digest for.</param>
		/// <param name="Offset">An offset from the beginning of your buffer to the first byte that must participate in calculations.</param>
		/// <param name="Count">The number of bytes to be used in calculations.</param>
		/// <returns>Computed hash.</returns>
		public static Task<byte[]> HashAsync(this SBHashFunction.TElHashFunction obj, Int32 Algorithm, TElHMACKeyMaterial Key, byte[] Buffer, Int32 Offset, Int32 Count)
		{
			return Task.Run(() => SBHashFunction.TElHashFunction.Hash(Algorithm, Key, Buffer, Offset, Count));
		}

		/// <summary>
		/// Checks if hash function corresponding to specific hash algorithm is supported by SECBB.
		///  This method is useful in case when several cryptographic providers are installed.
		///  In this case each particular cryptographic provider supports different hash functions. 
		/// </summary>
		/// <param name="OID">Hash algorithm OID.</param>
		/// <param name="CryptoProvider">Cryptographic provider.</param>
		/// <returns>True if hash function is supported.</returns>
		public static Task<bool> IsAlgorithmSupportedAsync(this SBHashFunction.TElHashFunction obj, Byte[] OID, SBCryptoProv.TElCustomCryptoProvider CryptoProvider)
		{
			return Task.Run(() => SBHashFunction.TElHashFunction.IsAlgorithmSupported(OID, CryptoProvider));
		}

		/// <summary>
		/// Checks if hash function corresponding to specific hash algorithm is supported by SECBB.
		///  This method is useful in case when several cryptographic providers are installed.
		///  In this case each particular cryptographic provider supports different hash functions. 
		/// </summary>
		/// <param name="Algorithm">Hash algorithm.</param>
		/// <param name="CryptoProvider">Cryptographic provider.</param>
		/// <returns>True if hash function is supported.</returns>
		public static Task<bool> IsAlgorithmSupportedAsync(this SBHashFunction.TElHashFunction obj, Int32 Algorithm, SBCryptoProv.TElCustomCryptoProvider CryptoProvider)
		{
			return Task.Run(() => SBHashFunction.TElHashFunction.IsAlgorithmSupported(Algorithm, CryptoProvider));
		}

		/// <summary>
		/// Checks if hash function corresponding to specific hash algorithm is supported by SECBB.
		///  This method is useful in case when several cryptographic providers are installed.
		///  In this case each particular cryptographic provider supports different hash functions. 
		/// </summary>
		/// <param name="OID">Hash algorithm OID.</param>
		/// <param name="Manager">The cryptographic provider manager.</param>
		/// <param name="CryptoProvider">Cryptographic provider.</param>
		/// <returns>True if hash function is supported.</returns>
		public static Task<bool> IsAlgorithmSupportedAsync(this SBHashFunction.TElHashFunction obj, Byte[] OID, SBCryptoProv.TElCustomCryptoProviderManager Manager, SBCryptoProv.TElCustomCryptoProvider CryptoProvider)
		{
			return Task.Run(() => SBHashFunction.TElHashFunction.IsAlgorithmSupported(OID, Manager, CryptoProvider));
		}

		/// <summary>
		/// Checks if hash function corresponding to specific hash algorithm is supported by SECBB.
		///  This method is useful in case when several cryptographic providers are installed.
		///  In this case each particular cryptographic provider supports different hash functions. 
		/// </summary>
		/// <param name="Algorithm">Hash algorithm.</param>
		/// <param name="Manager">The cryptographic provider manager.</param>
		/// <param name="CryptoProvider">Cryptographic provider.</param>
		/// <returns>True if hash function is supported.</returns>
		public static Task<bool> IsAlgorithmSupportedAsync(this SBHashFunction.TElHashFunction obj, Int32 Algorithm, SBCryptoProv.TElCustomCryptoProviderManager Manager, SBCryptoProv.TElCustomCryptoProvider CryptoProvider)
		{
			return Task.Run(() => SBHashFunction.TElHashFunction.IsAlgorithmSupported(Algorithm, Manager, CryptoProvider));
		}

		/// <summary>
		/// Resets hash calculation process. Must be called before a new hash function calculation procedure.
		/// </summary>
		public static Task ResetAsync(this SBHashFunction.TElHashFunction obj)
		{
			// Reset changes the shared state of obj. Await it before the next UpdateAsync so new
			// input is not mixed with the previous message.
			return Task.Run(() =>  { obj.Reset(); });
		}

		/// <summary>
		/// Multi-pass hashing routine.
		/// </summary>
		/// <param name="Buffer">Buffer containing the next portion of the message to calculate the hash function of.</param>
		public static Task UpdateAsync(this SBHashFunction.TElHashFunction obj, byte[] Buffer)
		{
			// Each call queues an independent task, so two UpdateAsync calls on the same obj
			// without an await between them may run concurrently and in either order, which
			// changes the digest. Await each call before the next.
			return Task.Run(() =>  { obj.Update(Buffer); });
		}

		/// <summary>
		/// Updates hash value.
		/// </summary>
		/// <param name="Buffer">Data to be used in calculation.</param>
		/// <param name="StartIndex">First byte to be used in calculation.</param>
		/// <param name="Count">Number of bytes to be hashed.</param>
		public static Task UpdateAsync(this SBHashFunction.TElHashFunction obj, byte[] Buffer, Int32 StartIndex, Int32 Count)
		{
			// StartIndex and Count reach Update unchanged. For example, StartIndex 4 and Count 10
			// hash Buffer[4] through Buffer[13].
			return Task.Run(() =>  { obj.Update(Buffer, StartIndex, Count); });
		}

		/// <summary>
		/// Multi-pass hashing routine, that uses streams.
		/// </summary>
		/// <param name="Stream">Stream, data to be used in calculation is read from.</param>
		/// <param name="Count">Number of bytes to read from the stream.</param>
		public static Task UpdateStreamAsync(this SBHashFunction.TElHashFunction obj, Stream Stream, Int64 Count)
		{
			// Stream is used on the pool thread, so the caller must not read, seek or dispose it
			// until the task completes.
			return Task.Run(() =>  { obj.UpdateStream(Stream, Count); });
		}


		#endregion

		#region Properties
		#endregion

		#region Events
		#endregion
	};
}
