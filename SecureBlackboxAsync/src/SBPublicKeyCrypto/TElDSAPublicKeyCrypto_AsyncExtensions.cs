/*
 * Wraps the signature encoding, signature decoding and parameter operations of a DSA public-key
 * crypto object. Each runs on the thread pool through Task.Run, and the returned task completes,
 * or faults with the wrapped exception, when the synchronous call ends.
 */
using System.Threading.Tasks;
using System.Runtime;
using SBUtils;
using SBPublicKeyCrypto;
using SBURI;
using SBAlgorithmIdentifier;
using SBASN1Tree;
using SBX509;
using SBPKCS7;
using SBPKCS12;
using SBRDN;
using SBTLS;
using SBMath;

namespace SBPublicKeyCrypto {
namespace Async {
using SBTypes;
public static class TElDSAPublicKeyCrypto_AsyncExtensions {
	public static Task DecodeSignatureAsync(this SBPublicKeyCrypto.TElDSAPublicKeyCrypto obj, byte[] Sig, int SigIndex, int SigSize, ByRefParam<byte[]> R, int RIndex, ByRefParam<int> RSize, ByRefParam<byte[]> S, int SIndex, ByRefParam<int> SSize) {
		return Task.Run(() => {
			// R, S and their sizes come back through ByRefParam holders and are valid only after
			// the task completes; the Sig array is read on the background thread, not copied.
			obj.DecodeSignature( Sig,  SigIndex,  SigSize, ref R.m_Value,  RIndex, ref RSize.m_Value, ref S.m_Value,  SIndex, ref SSize.m_Value);
		});
	}
	public static Task EncodeSignatureAsync(this SBPublicKeyCrypto.TElDSAPublicKeyCrypto obj, byte[] R, int RIndex, int RSize, byte[] S, int SIndex, int SSize, ByRefParam<byte[]> Sig, int SigIndex, ByRefParam<int> SigSize) {
		return Task.Run(() => {
			obj.EncodeSignature( R,  RIndex,  RSize,  S,  SIndex,  SSize, ref Sig.m_Value,  SigIndex, ref SigSize.m_Value);
		});
	}
	/// <summary>
	/// The casts bind both parameter calls to the TElPublicKeyCrypto base members.
	/// </summary>
	public static Task LoadParametersAsync(this SBPublicKeyCrypto.TElDSAPublicKeyCrypto obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier) {
		return Task.Run(() => {
			((SBPublicKeyCrypto.TElPublicKeyCrypto)(obj)).LoadParameters( AlgorithmIdentifier);
		});
	}
	public static Task SaveParametersAsync(this SBPublicKeyCrypto.TElDSAPublicKeyCrypto obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier) {
		return Task.Run(() => {
			((SBPublicKeyCrypto.TElPublicKeyCrypto)(obj)).SaveParameters( AlgorithmIdentifier);
		});
	}
} // class TElDSAPublicKeyCrypto_AsyncExtensions
} // namespace Async
} // namespace SBPublicKeyCrypto
