/*
 * Exposes the synchronous operations of a GOST 94 key material object as awaitable tasks. Each
 * extension method queues the matching synchronous call on the thread pool with Task.Run and
 * returns that task, so any exception the call throws surfaces when the task is awaited. No
 * locking is added here. Callers that need one call to finish before the next, such as a load
 * before a save, must await each task in turn.
 */
using System;
using System.Threading.Tasks;

namespace SBPublicKeyCrypto
{
	namespace Async
	{
		public static class TElGOST94KeyMaterial_AsyncExtensions
		{
			/// <summary>
			/// The cast makes the call bind at compile time to the member declared on
			/// TElKeyMaterial rather than to an overload declared on the GOST 94 type; most
			/// wrappers below cast to TElPublicKeyMaterial the same way.
			/// </summary>
			public static Task AssignAsync(this SBPublicKeyCrypto.TElGOST94KeyMaterial obj, SBCustomCrypto.TElKeyMaterial Source) => Task.Run(() => ((SBCustomCrypto.TElKeyMaterial)obj).Assign(Source));

			public static Task ClearPublicAsync(this SBPublicKeyCrypto.TElGOST94KeyMaterial obj) => Task.Run(() => ((SBPublicKeyCrypto.TElPublicKeyMaterial)obj).ClearPublic());

			public static Task ClearSecretAsync(this SBPublicKeyCrypto.TElGOST94KeyMaterial obj) => Task.Run(() => ((SBPublicKeyCrypto.TElPublicKeyMaterial)obj).ClearSecret());

			/// <summary>
			/// The clone is returned typed as the base TElKeyMaterial, so callers cast the awaited
			/// result when they need the GOST 94 type.
			/// </summary>
			public static Task<SBCustomCrypto.TElKeyMaterial> CloneAsync(this SBPublicKeyCrypto.TElGOST94KeyMaterial obj) => Task.Run<SBCustomCrypto.TElKeyMaterial>(() => ((SBCustomCrypto.TElKeyMaterial)obj).Clone());

			public static Task LoadFromXMLAsync(this SBPublicKeyCrypto.TElGOST94KeyMaterial obj, string Str) => Task.Run(() => ((SBPublicKeyCrypto.TElPublicKeyMaterial)obj).LoadFromXML(Str));

			public static Task LoadParametersAsync(this SBPublicKeyCrypto.TElGOST94KeyMaterial obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier) => Task.Run(() => ((SBPublicKeyCrypto.TElPublicKeyMaterial)obj).LoadParameters(AlgorithmIdentifier));

			/// <summary>
			/// This overload calls the GOST 94 type directly. It takes each key component as its
			/// own slice of an array, given by an index and a size.
			/// </summary>
			public static Task LoadPublicAsync(this SBPublicKeyCrypto.TElGOST94KeyMaterial obj, byte[] P, int PIndex, int PSize, byte[] Q, int QIndex, int QSize, byte[] A, int AIndex, int ASize, byte[] Y, int YIndex, int YSize) => Task.Run(() => obj.LoadPublic(P, PIndex, PSize, Q, QIndex, QSize, A, AIndex, ASize, Y, YIndex, YSize));

			public static Task LoadPublicAsync(this SBPublicKeyCrypto.TElGOST94KeyMaterial obj, byte[] Buffer, int Index, int Size) => Task.Run(() => ((SBPublicKeyCrypto.TElPublicKeyMaterial)obj).LoadPublic(Buffer, Index, Size));

			public static Task LoadSecretAsync(this SBPublicKeyCrypto.TElGOST94KeyMaterial obj, byte[] P, int PIndex, int PSize, byte[] Q, int QIndex, int QSize, byte[] A, int AIndex, int ASize, byte[] Y, int YIndex, int YSize, byte[] X, int XIndex, int XSize) => Task.Run(() => obj.LoadSecret(P, PIndex, PSize, Q, QIndex, QSize, A, AIndex, ASize, Y, YIndex, YSize, X, XIndex, XSize));

			/// <summary>
			/// This overload reads the secret key from a single buffer slice through the base-class
			/// member instead of taking separate components.
			/// </summary>
			public static Task LoadSecretAsync(this SBPublicKeyCrypto.TElGOST94KeyMaterial obj, byte[] Buffer, int Index, int Size) => Task.Run(() => ((SBPublicKeyCrypto.TElPublicKeyMaterial)obj).LoadSecret(Buffer, Index, Size));

			public static Task<bool> MatchesAsync(this SBPublicKeyCrypto.TElGOST94KeyMaterial obj, SBCustomCrypto.TElKeyMaterial Source) => Task.Run<bool>(() => ((SBPublicKeyCrypto.TElPublicKeyMaterial)obj).Matches(Source));

			public static Task SaveParametersAsync(this SBPublicKeyCrypto.TElGOST94KeyMaterial obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier) => Task.Run(() => ((SBPublicKeyCrypto.TElPublicKeyMaterial)obj).SaveParameters(AlgorithmIdentifier));

			/// <summary>
			/// A lambda cannot capture ref parameters, so ByRefParam wrappers carry them. The call
			/// writes Buffer and Size back into their m_Value fields, so read them only after the
			/// task completes.
			/// </summary>
			public static Task SavePublicAsync(this SBPublicKeyCrypto.TElGOST94KeyMaterial obj, SBTypes.ByRefParam<byte[]> Buffer, int Index, SBTypes.ByRefParam<int> Size) => Task.Run(() => ((SBPublicKeyCrypto.TElPublicKeyMaterial)obj).SavePublic(ref Buffer.m_Value, Index, ref Size.m_Value));

			public static Task SaveSecretAsync(this SBPublicKeyCrypto.TElGOST94KeyMaterial obj, SBTypes.ByRefParam<byte[]> Buffer, int Index, SBTypes.ByRefParam<int> Size) => Task.Run(() => ((SBPublicKeyCrypto.TElPublicKeyMaterial)obj).SaveSecret(ref Buffer.m_Value, Index, ref Size.m_Value));

			/// <summary>
			/// IncludePrivateKey is passed straight through to SaveToXML, which decides whether
			/// secret parts appear in the returned string.
			/// </summary>
			public static Task<string> SaveToXMLAsync(this SBPublicKeyCrypto.TElGOST94KeyMaterial obj, bool IncludePrivateKey) => Task.Run<string>(() => ((SBPublicKeyCrypto.TElPublicKeyMaterial)obj).SaveToXML(IncludePrivateKey));
		} // End Of Module TElGOST94KeyMaterial_AsyncExtensions
	} // End Of Namespace Async
} // End Of Namespace SBPublicKeyCrypto
