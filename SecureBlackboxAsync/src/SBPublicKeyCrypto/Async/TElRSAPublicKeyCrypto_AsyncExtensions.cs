/*
 * Exposes RSA key decryption and algorithm-parameter loading and saving as awaitable calls. Each
 * one runs the blocking TElPublicKeyCrypto member on a thread-pool thread through Task.Run.
 */
#pragma warning disable 1591
namespace SBPublicKeyCrypto.Async
{
	using System.Threading.Tasks;
	using SBAlgorithmIdentifier;
	using SBCustomCrypto;
	
	public static class TElRSAPublicKeyCrypto_AsyncExtensions
	{
		
		public static Task<TElKeyMaterial> DecryptKeyAsync(this TElRSAPublicKeyCrypto obj, byte[] EncKey, int EncKeyStartIndex, int EncKeySize, byte[] EncKeyAlgOID, byte[] EncKeyAlgParams)
		{
			// The cast makes the call bind to the TElPublicKeyCrypto member. The decrypted key
			// material becomes the task result, and any exception thrown surfaces when the task is
			// awaited.
			return Task.Run(() => ((TElPublicKeyCrypto)obj).DecryptKey(EncKey, EncKeyStartIndex, EncKeySize, EncKeyAlgOID, EncKeyAlgParams));
		}
		
		public static Task LoadParametersAsync(this TElRSAPublicKeyCrypto obj, TElAlgorithmIdentifier AlgorithmIdentifier)
		{
			return Task.Run(() => ((TElPublicKeyCrypto)obj).LoadParameters(AlgorithmIdentifier));
		}
		
		public static Task SaveParametersAsync(this TElRSAPublicKeyCrypto obj, TElAlgorithmIdentifier AlgorithmIdentifier)
		{
			// The identifier is used on another thread, so leave it untouched until the task
			// completes.
			return Task.Run(() => ((TElPublicKeyCrypto)obj).SaveParameters(AlgorithmIdentifier));
		}
	}
}
#pragma warning restore 1591
