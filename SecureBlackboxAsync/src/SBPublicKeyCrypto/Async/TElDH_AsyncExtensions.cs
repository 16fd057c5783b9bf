/*
 * Gives awaitable versions of DH key material and DH public-key crypto calls by running each
 * synchronous call on a thread-pool thread through Task.Run. Every method passes its arguments
 * through unchanged and returns the task, so results and exceptions reach the caller only when it
 * awaits. The lambdas capture the target object and the argument references, so arrays and holders
 * passed in are shared with the background work until the task completes. No locking is done here,
 * so overlapping tasks on one object run at the same time.
 */
using System;
using System.Threading.Tasks;
using SBPublicKeyCrypto;
using SBAlgorithmIdentifier;
using SBCustomCrypto;
using SBTypes;

namespace SBPublicKeyCrypto.Async
{
	public static class TElDHKeyMaterial_AsyncExtensions
	{
		public static Task AssignAsync(this TElDHKeyMaterial obj, TElKeyMaterial Source)
		{
			// The cast makes the call bind to Assign as declared on TElKeyMaterial, not to any
			// same-named member declared on the DH class.
			return Task.Run(() => ((TElKeyMaterial)obj).Assign(Source));
		}

		public static Task ClearPublicAsync(this TElDHKeyMaterial obj)
		{
			return Task.Run(() => ((TElPublicKeyMaterial)obj).ClearPublic());
		}

		public static Task ClearSecretAsync(this TElDHKeyMaterial obj)
		{
			return Task.Run(() => ((TElPublicKeyMaterial)obj).ClearSecret());
		}

		public static Task<TElKeyMaterial> CloneAsync(this TElDHKeyMaterial obj)
		{
			return Task.Run<TElKeyMaterial>(() => ((TElKeyMaterial)obj).Clone());
		}

		public static Task LoadFromXMLAsync(this TElDHKeyMaterial obj, string Str)
		{
			return Task.Run(() => ((TElPublicKeyMaterial)obj).LoadFromXML(Str));
		}

		public static Task LoadParametersAsync(this TElDHKeyMaterial obj, TElAlgorithmIdentifier AlgorithmIdentifier)
		{
			return Task.Run(() => ((TElPublicKeyMaterial)obj).LoadParameters(AlgorithmIdentifier));
		}

		public static Task LoadPeerYAsync(this TElDHKeyMaterial obj, Byte[] Y, int YStartIndex, int YSize)
		{
			// Unlike the cast calls, LoadPeerY binds to the DH type itself. The Y array is passed
			// by reference, so changing it before the task finishes may change what is loaded.
			return Task.Run(() => obj.LoadPeerY(Y, YStartIndex, YSize));
		}

		public static Task LoadPublicAsync(this TElDHKeyMaterial obj, Byte[] P, int PStartIndex, int PSize, Byte[] G, int GStartIndex, int GSize, Byte[] Y, int YStartIndex, int YSize)
		{
			return Task.Run(() => obj.LoadPublic(P, PStartIndex, PSize, G, GStartIndex, GSize, Y, YStartIndex, YSize));
		}

		public static Task LoadSecretAsync(this TElDHKeyMaterial obj, Byte[] Buffer, int Index, int Size)
		{
			return Task.Run(() => ((TElPublicKeyMaterial)obj).LoadSecret(Buffer, Index, Size));
		}

		public static Task<bool> MatchesAsync(this TElDHKeyMaterial obj, TElKeyMaterial Source)
		{
			return Task.Run<bool>(() => ((TElPublicKeyMaterial)obj).Matches(Source));
		}

		public static Task SaveParametersAsync(this TElDHKeyMaterial obj, TElAlgorithmIdentifier AlgorithmIdentifier)
		{
			return Task.Run(() => ((TElPublicKeyMaterial)obj).SaveParameters(AlgorithmIdentifier));
		}

		public static Task SavePublicAsync(this TElDHKeyMaterial obj, ByRefParam<Byte[]> Buffer, int Index, ByRefParam<int> Size)
		{
			// The ref arguments point at the holders' m_Value fields, so the buffer and size
			// written by SavePublic show up in Buffer and Size only after the task completes.
			return Task.Run(() => ((TElPublicKeyMaterial)obj).SavePublic(ref Buffer.m_Value, Index, ref Size.m_Value));
		}

		public static Task SaveSecretAsync(this TElDHKeyMaterial obj, ByRefParam<Byte[]> Buffer, int Index, ByRefParam<int> Size)
		{
			return Task.Run(() => ((TElPublicKeyMaterial)obj).SaveSecret(ref Buffer.m_Value, Index, ref Size.m_Value));
		}

		public static Task<string> SaveToXMLAsync(this TElDHKeyMaterial obj, bool IncludePrivateKey)
		{
			return Task.Run<string>(() => ((TElPublicKeyMaterial)obj).SaveToXML(IncludePrivateKey));
		}

	}

}

namespace SBPublicKeyCrypto.Async
{
	/// <summary>
	/// Uses the same Task.Run forwarding for loading and saving parameters, calling the members as
	/// declared on TElPublicKeyCrypto.
	/// </summary>
	public static class TElDHPublicKeyCrypto_AsyncExtensions
	{
		public static Task LoadParametersAsync(this TElDHPublicKeyCrypto obj, TElAlgorithmIdentifier AlgorithmIdentifier)
		{
			return Task.Run(() => ((TElPublicKeyCrypto)obj).LoadParameters(AlgorithmIdentifier));
		}

		public static Task SaveParametersAsync(this TElDHPublicKeyCrypto obj, TElAlgorithmIdentifier AlgorithmIdentifier)
		{
			return Task.Run(() => ((TElPublicKeyCrypto)obj).SaveParameters(AlgorithmIdentifier));
		}
	}

}
