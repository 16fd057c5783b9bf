/*
 * Makes parameter loading and saving for an ECDH public-key crypto object awaitable. Each call
 * runs the base TElPublicKeyCrypto member on the thread pool through Task.Run.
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
public static class TElECDHPublicKeyCrypto_AsyncExtensions {
	public static Task LoadParametersAsync(this SBPublicKeyCrypto.TElECDHPublicKeyCrypto obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier) {
		return Task.Run(() => {
			((SBPublicKeyCrypto.TElPublicKeyCrypto)(obj)).LoadParameters( AlgorithmIdentifier);
		});
	}
	/// <summary>
	/// The AlgorithmIdentifier object is shared with the background task, so leave it untouched
	/// until the returned task has completed.
	/// </summary>
	public static Task SaveParametersAsync(this SBPublicKeyCrypto.TElECDHPublicKeyCrypto obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier) {
		return Task.Run(() => {
			((SBPublicKeyCrypto.TElPublicKeyCrypto)(obj)).SaveParameters( AlgorithmIdentifier);
		});
	}
} // class TElECDHPublicKeyCrypto_AsyncExtensions
} // namespace Async
} // namespace SBPublicKeyCrypto
