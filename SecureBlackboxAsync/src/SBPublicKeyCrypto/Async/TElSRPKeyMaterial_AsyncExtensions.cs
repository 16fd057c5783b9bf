/*
 * Wraps TElSRPKeyMaterial work as tasks that each run the blocking call on a thread-pool thread:
 * copying, cloning, and loading SRP group, salt, verifier and public values. Every call acts on
 * the one key-material object, and the wrappers impose no order. A caller should await each step
 * before starting another that relies on it.
 */
#pragma warning disable 1591
namespace SBPublicKeyCrypto.Async
{
	using System;
	using System.Threading.Tasks;
	using SBAlgorithmIdentifier;
	using SBCustomCrypto;
	
	public static class TElSRPKeyMaterial_AsyncExtensions
	{
		
		public static Task AssignAsync(this TElSRPKeyMaterial obj, TElKeyMaterial Source)
		{
			// Assign and Clone are reached through the TElKeyMaterial base type, so the clone
			// comes back typed as TElKeyMaterial.
			return Task.Run(() => ((TElKeyMaterial)obj).Assign(Source));
		}
		
		public static Task<TElKeyMaterial> CloneAsync(this TElSRPKeyMaterial obj)
		{
			return Task.Run(() => ((TElKeyMaterial)obj).Clone());
		}
		
		public static Task LoadClientPublicValueAsync(this TElSRPKeyMaterial obj, byte[] A)
		{
			return Task.Run(() => obj.LoadClientPublicValue(A));
		}
		
		public static Task<bool> LoadPublicAsync(this TElSRPKeyMaterial obj, byte[] Buffer)
		{
			// The bool from LoadPublic passes through unchanged as the task result.
			return Task.Run(() => obj.LoadPublic(Buffer));
		}
		
		public static Task<bool> LoadPublicAsync(this TElSRPKeyMaterial obj, byte[] N, byte[] G, byte[] Salt, byte[] V)
		{
			return Task.Run(() => obj.LoadPublic(N, G, Salt, V));
		}
		
		public static Task LoadPublicValuesAsync(this TElSRPKeyMaterial obj, byte[] N, byte[] g, byte[] s, byte[] B)
		{
			return Task.Run(() => obj.LoadPublicValues(N, g, s, B));
		}
		
		public static Task LoadVerifierAsync(this TElSRPKeyMaterial obj, byte[] N, byte[] g, byte[] s, byte[] V)
		{
			return Task.Run(() => obj.LoadVerifier(N, g, s, V));
		}
		
		public static Task PrepareServerKeyParamAsync(this TElSRPKeyMaterial obj)
		{
			return Task.Run(() => obj.PrepareServerKeyParam());
		}
	}
}
#pragma warning restore 1591
