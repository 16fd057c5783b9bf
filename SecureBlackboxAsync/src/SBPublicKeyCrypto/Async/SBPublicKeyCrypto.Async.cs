/*
 * Exposes awaitable versions of the public-key factory and key-material operations as extension
 * methods. Each method passes the matching synchronous call to Task.Run. The work therefore runs
 * on a thread-pool thread, and any exception it throws is stored in the returned task and rethrown
 * when that task is awaited. No state is kept here. The object, arrays, streams and holders passed
 * in are captured by each lambda and used on that other thread, so the caller should leave them
 * alone until the task completes. No method takes a cancellation token, so once a task starts, the
 * wrapped call runs to its end.
 */
using SBTypes;
using SBConstants;
using System;
using System.Threading.Tasks;
using System.IO;
using SBUtils;
using SBPublicKeyCrypto;
namespace SBPublicKeyCrypto.Async
{
	/// <summary>
	/// Wraps the factory's creation, lookup and registration calls; each task's result is exactly
	/// what the synchronous overload returns.
	/// </summary>
	public static class TElPublicKeyCryptoFactory_AsyncExtensions
	{
		public static Task<TElPublicKeyCrypto> CreateInstanceAsync(this TElPublicKeyCryptoFactory obj, byte[] OID)
		{
			// The OID array is captured by reference rather than copied, so any change made to it
			// before the task runs is seen by CreateInstance.
			return Task.Run(() => obj.CreateInstance(OID));
		}
		public static Task<TElPublicKeyCrypto> CreateInstanceAsync(this TElPublicKeyCryptoFactory obj, int Alg)
		{
			return Task.Run(() => obj.CreateInstance(Alg));
		}
		public static Task<TElPublicKeyMaterial> CreateKeyInstanceAsync(this TElPublicKeyCryptoFactory obj, SBCryptoProv.TElCustomCryptoKey Key)
		{
			return Task.Run(() => obj.CreateKeyInstance(Key));
		}
		public static Task<TElPublicKeyMaterial> CreateKeyInstanceAsync(this TElPublicKeyCryptoFactory obj, int Alg)
		{
			return Task.Run(() => obj.CreateKeyInstance(Alg));
		}
		/// <summary>
		/// The stream is read on a pool thread, so no other code should use it until the returned
		/// task has completed.
		/// </summary>
		public static Task<TElPublicKeyMaterial> CreateKeyInstanceAsync(this TElPublicKeyCryptoFactory obj, System.IO.Stream Stream, string Password, int Count)
		{
			return Task.Run(() => obj.CreateKeyInstance(Stream, Password, Count));
		}
		public static Task<TElPublicKeyMaterial> CreateKeyInstanceAsync(this TElPublicKeyCryptoFactory obj, byte[] Buffer, int Index, int Size, string Password)
		{
			return Task.Run(() => obj.CreateKeyInstance(Buffer, Index, Size, Password));
		}
		public static Task<bool> IsAlgorithmSupportedAsync(this TElPublicKeyCryptoFactory obj, byte[] OID)
		{
			return Task.Run(() => obj.IsAlgorithmSupported(OID));
		}
		public static Task<bool> IsAlgorithmSupportedAsync(this TElPublicKeyCryptoFactory obj, int Alg)
		{
			return Task.Run(() => obj.IsAlgorithmSupported(Alg));
		}
		/// <summary>
		/// Registration runs on the pool like everything else, so a creation or support-check task
		/// started before this one completes may run first; await it before relying on the
		/// registered class.
		/// </summary>
		public static Task RegisterClassAsync(this TElPublicKeyCryptoFactory obj, TElPublicKeyCrypto.MetaClass Cls)
		{
			return Task.Run(() => obj.RegisterClass(Cls));
		}
	}
	/// <summary>
	/// Wraps key-material operations; several calls go through a cast to
	/// SBCustomCrypto.TElKeyMaterial, which makes the call bind to that base type's member.
	/// </summary>
	public static class TElPublicKeyMaterial_AsyncExtensions
	{
		public static Task AssignCryptoKeyAsync(this TElPublicKeyMaterial obj, SBCryptoProv.TElCustomCryptoKey Key)
		{
			return Task.Run(() => ((SBCustomCrypto.TElKeyMaterial)obj).AssignCryptoKey(Key));
		}
		public static Task BeginGenerateAsync(this TElPublicKeyMaterial obj, int Bits)
		{
			return Task.Run(() => obj.BeginGenerate(Bits));
		}
		public static Task CancelAsyncOperationAsync(this TElPublicKeyMaterial obj)
		{
			return Task.Run(() => obj.CancelAsyncOperation());
		}
		public static Task ClearAsync(this TElPublicKeyMaterial obj)
		{
			return Task.Run(() => obj.Clear());
		}
		public static Task ClearPublicAsync(this TElPublicKeyMaterial obj)
		{
			return Task.Run(() => obj.ClearPublic());
		}
		public static Task ClearSecretAsync(this TElPublicKeyMaterial obj)
		{
			return Task.Run(() => obj.ClearSecret());
		}
		public static Task<SBCustomCrypto.TElKeyMaterial> CloneAsync(this TElPublicKeyMaterial obj)
		{
			return Task.Run(() => ((SBCustomCrypto.TElKeyMaterial)obj).Clone());
		}
		public static Task EndGenerateAsync(this TElPublicKeyMaterial obj)
		{
			return Task.Run(() => obj.EndGenerate());
		}
		public static Task GenerateAsync(this TElPublicKeyMaterial obj, int Bits)
		{
			return Task.Run(() => ((SBCustomCrypto.TElKeyMaterial)obj).Generate(Bits));
		}
		public static Task<int> GetMaxPublicKeySizeAsync(this TElPublicKeyMaterial obj, SBCryptoProv.TElCustomCryptoProvider Prov)
		{
			// The obj argument is not used: the static GetMaxPublicKeySize is called with Prov
			// alone, so the result depends only on the provider.
			return Task.Run(() => TElPublicKeyMaterial.GetMaxPublicKeySize(Prov));
		}
		public static Task LoadAsync(this TElPublicKeyMaterial obj, System.IO.Stream Stream, int Count)
		{
			// Stream-based loads and saves use the stream from a pool thread; its position and
			// contents should not be touched until the task finishes.
			return Task.Run(() => ((SBCustomCrypto.TElKeyMaterial)obj).Load(Stream, Count));
		}
		public static Task LoadFromXMLAsync(this TElPublicKeyMaterial obj, string Str)
		{
			return Task.Run(() => obj.LoadFromXML(Str));
		}
		public static Task LoadParametersAsync(this TElPublicKeyMaterial obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier)
		{
			return Task.Run(() => obj.LoadParameters(AlgorithmIdentifier));
		}
		public static Task LoadPublicAsync(this TElPublicKeyMaterial obj, System.IO.Stream Stream, int Count)
		{
			return Task.Run(() => obj.LoadPublic(Stream, Count));
		}
		public static Task LoadPublicAsync(this TElPublicKeyMaterial obj, byte[] Buffer, int Index, int Size)
		{
			return Task.Run(() => obj.LoadPublic(Buffer, Index, Size));
		}
		public static Task LoadSecretAsync(this TElPublicKeyMaterial obj, System.IO.Stream Stream, int Count)
		{
			return Task.Run(() => obj.LoadSecret(Stream, Count));
		}
		public static Task LoadSecretAsync(this TElPublicKeyMaterial obj, byte[] Buffer, int Index, int Size)
		{
			return Task.Run(() => obj.LoadSecret(Buffer, Index, Size));
		}
		public static Task<bool> MatchesAsync(this TElPublicKeyMaterial obj, SBCustomCrypto.TElKeyMaterial Source)
		{
			return Task.Run(() => obj.Matches(Source));
		}
		public static Task PrepareForEncryptionAsync(this TElPublicKeyMaterial obj, bool MultiUse)
		{
			return Task.Run(() => obj.PrepareForEncryption(MultiUse));
		}
		public static Task PrepareForSigningAsync(this TElPublicKeyMaterial obj, bool MultiUse)
		{
			return Task.Run(() => obj.PrepareForSigning(MultiUse));
		}
		public static Task SaveAsync(this TElPublicKeyMaterial obj, System.IO.Stream Stream)
		{
			return Task.Run(() => ((SBCustomCrypto.TElKeyMaterial)obj).Save(Stream));
		}
		public static Task SaveParametersAsync(this TElPublicKeyMaterial obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier)
		{
			return Task.Run(() => obj.SaveParameters(AlgorithmIdentifier));
		}
		public static Task SavePublicAsync(this TElPublicKeyMaterial obj, System.IO.Stream Stream)
		{
			return Task.Run(() => obj.SavePublic(Stream));
		}
		public static Task SavePublicAsync(this TElPublicKeyMaterial obj, SBTypes.ByRefParam<byte[]> Buffer, int Index, SBTypes.ByRefParam<int> Size)
		{
			// SavePublic writes through ref into the holders' m_Value fields, so Buffer and Size
			// carry the output only after the task has completed; reading them earlier can show
			// the values they held before the call.
			return Task.Run(() => obj.SavePublic(ref Buffer.m_Value, Index, ref Size.m_Value));
		}
		public static Task SaveSecretAsync(this TElPublicKeyMaterial obj, System.IO.Stream Stream)
		{
			return Task.Run(() => obj.SaveSecret(Stream));
		}
		public static Task SaveSecretAsync(this TElPublicKeyMaterial obj, SBTypes.ByRefParam<byte[]> Buffer, int Index, SBTypes.ByRefParam<int> Size)
		{
			// Like the public overload, the output lands in Buffer.m_Value and Size.m_Value only
			// once the task has finished.
			return Task.Run(() => obj.SaveSecret(ref Buffer.m_Value, Index, ref Size.m_Value));
		}
		public static Task<string> SaveToXMLAsync(this TElPublicKeyMaterial obj, bool IncludePrivateKey)
		{
			// IncludePrivateKey is passed through unchanged, and the task's result is the string
			// SaveToXML returns.
			return Task.Run(() => obj.SaveToXML(IncludePrivateKey));
		}
	}
}
