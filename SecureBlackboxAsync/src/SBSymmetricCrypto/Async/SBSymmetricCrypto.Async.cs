/*
 * Offers awaitable versions of AES key wrapping and of GOST 28147 and RC4 initialization, each
 * running the synchronous call through Task.Run. The AES methods call static members of
 * TElAESSymmetricCrypto, so the result is the same whichever instance they are invoked on. Their
 * byte-array results become the task results.
 */
using System.Threading.Tasks;

namespace SBSymmetricCrypto.Async
{
	public static class TElAESSymmetricCrypto_AsyncExtensions
	{
		public static Task<byte[]> GetDefaultKeyWrapIVAsync(this SBSymmetricCrypto.TElAESSymmetricCrypto obj)
		{
			return Task.Run(() => SBSymmetricCrypto.TElAESSymmetricCrypto.GetDefaultKeyWrapIV());
		}

		public static Task<byte[]> KeyWrapDecryptAsync(this SBSymmetricCrypto.TElAESSymmetricCrypto obj, int Algorithm, byte[] EncryptedWrappedKey,
			 byte[] KeyEncryptionKey, byte[] IV, SBCryptoProv.TElCustomCryptoProviderManager Manager)
		{
			// The key and IV arrays are captured by reference, not copied, so leave them unchanged
			// until the task completes.
			return Task.Run(() => SBSymmetricCrypto.TElAESSymmetricCrypto.KeyWrapDecrypt(Algorithm, EncryptedWrappedKey, KeyEncryptionKey, IV, Manager));
		}

		public static Task<byte[]> KeyWrapEncryptAsync(this SBSymmetricCrypto.TElAESSymmetricCrypto obj, int Algorithm, byte[] WrappedKey, 
			byte[] KeyEncryptionKey, byte[] IV, SBCryptoProv.TElCustomCryptoProviderManager Manager)
		{
			return Task.Run(() => SBSymmetricCrypto.TElAESSymmetricCrypto.KeyWrapEncrypt(Algorithm, WrappedKey, KeyEncryptionKey, IV, Manager));
		}
	}
	public static class TElGOST28147SymmetricCrypto_AsyncExtensions
	{
		public static Task InitializeDecryptionAsync(this SBSymmetricCrypto.TElGOST28147SymmetricCrypto obj)
		{
			// Because this call runs on another thread, await it before using obj again, or both
			// calls may run on the same instance at once.
			return Task.Run(() => obj.InitializeDecryption());
		}

		public static Task InitializeEncryptionAsync(this SBSymmetricCrypto.TElGOST28147SymmetricCrypto obj)
		{
			return Task.Run(() => obj.InitializeEncryption());
		}
	}
	public static class TElRC4SymmetricCrypto_AsyncExtensions
	{
		/// <summary>
		/// As with GOST, await initialization before any other use of this RC4 instance.
		/// </summary>
		public static Task InitializeDecryptionAsync(this SBSymmetricCrypto.TElRC4SymmetricCrypto obj)
		{
			return Task.Run(() => obj.InitializeDecryption());
		}

		public static Task InitializeEncryptionAsync(this SBSymmetricCrypto.TElRC4SymmetricCrypto obj)
		{
			return Task.Run(() => obj.InitializeEncryption());
		}
	}
}
