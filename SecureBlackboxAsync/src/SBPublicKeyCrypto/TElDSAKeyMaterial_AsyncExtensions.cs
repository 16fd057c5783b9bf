/*
 * Exposes the operations of a DSA key-material object as awaitable calls. Each one runs the
 * existing synchronous member on the thread pool with Task.Run and returns that task. An exception
 * thrown by the wrapped member is stored in the task and surfaces when it is awaited. Output
 * values travel through ByRefParam holders whose m_Value fields are passed by ref, so results
 * appear there only once the task has finished. Nothing here adds locking, so await one call
 * before starting another on the same key object.
 */
using System;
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
public static class TElDSAKeyMaterial_AsyncExtensions {
	/// <summary>
	/// The cast binds Assign to the TElKeyMaterial member at compile time, which matters if the DSA
	/// type declares a same-named member that hides it; a virtual member still runs the runtime
	/// type's override.
	/// </summary>
	public static Task AssignAsync(this SBPublicKeyCrypto.TElDSAKeyMaterial obj, SBCustomCrypto.TElKeyMaterial Source) {
		return Task.Run(() => {
			((SBCustomCrypto.TElKeyMaterial)(obj)).Assign( Source);
		});
	}
	/// <summary>
	/// PBits and QBits are captured by value in the lambda, so the sizes used are the ones passed
	/// at call time.
	/// </summary>
	public static Task BeginGenerateAsync(this SBPublicKeyCrypto.TElDSAKeyMaterial obj, int PBits, int QBits) {
		return Task.Run(() => {
			obj.BeginGenerate( PBits, QBits);
		});
	}
	public static Task ClearPublicAsync(this SBPublicKeyCrypto.TElDSAKeyMaterial obj) {
		return Task.Run(() => {
			((SBPublicKeyCrypto.TElPublicKeyMaterial)(obj)).ClearPublic();
		});
	}
	public static Task ClearSecretAsync(this SBPublicKeyCrypto.TElDSAKeyMaterial obj) {
		return Task.Run(() => {
			((SBPublicKeyCrypto.TElPublicKeyMaterial)(obj)).ClearSecret();
		});
	}
	public static Task<SBCustomCrypto.TElKeyMaterial> CloneAsync(this SBPublicKeyCrypto.TElDSAKeyMaterial obj) {
		return Task.Run<SBCustomCrypto.TElKeyMaterial>(() => {
			return ((SBCustomCrypto.TElKeyMaterial)(obj)).Clone();
		});
	}
	/// <summary>
	/// Blob is captured as a reference, not copied, so changing its contents before the task runs
	/// changes what gets decoded.
	/// </summary>
	public static Task<bool> DecodePrivateKeyAsync(this SBPublicKeyCrypto.TElDSAKeyMaterial obj, byte[] Blob, int BlobIndex, int BlobSize, ByRefParam<byte[]> P, int PIndex, ByRefParam<int> PSize, ByRefParam<byte[]> Q, int QIndex, ByRefParam<int> QSize, ByRefParam<byte[]> G, int GIndex, ByRefParam<int> GSize, ByRefParam<byte[]> Y, int YIndex, ByRefParam<int> YSize, ByRefParam<byte[]> X, int XIndex, ByRefParam<int> XSize) {
		return Task.Run<bool>(() => {
			// The five component arrays and their sizes are passed as ref fields of the caller's
			// holders, so whatever DecodePrivateKey writes lands there. Reading them before
			// awaiting races with the background thread, and the bool result is the wrapped
			// method's own return value.
			return obj.DecodePrivateKey( Blob,  BlobIndex,  BlobSize, ref P.m_Value,  PIndex, ref PSize.m_Value, ref Q.m_Value,  QIndex, ref QSize.m_Value, ref G.m_Value,  GIndex, ref GSize.m_Value, ref Y.m_Value,  YIndex, ref YSize.m_Value, ref X.m_Value,  XIndex, ref XSize.m_Value);
		});
	}
	public static Task<bool> EncodePrivateKeyAsync(this SBPublicKeyCrypto.TElDSAKeyMaterial obj, byte[] P, int PIndex, int PSize, byte[] Q, int QIndex, int QSize, byte[] G, int GIndex, int GSize, byte[] Y, int YIndex, int YSize, byte[] X, int XIndex, int XSize, ByRefParam<byte[]> OutBuffer, int OutIndex, ByRefParam<int> OutSize) {
		return Task.Run<bool>(() => {
			// Only OutBuffer and OutSize are holders; the P, Q, G, Y and X inputs are plain arrays
			// with index and size, and the bool comes straight from EncodePrivateKey.
			return obj.EncodePrivateKey( P,  PIndex,  PSize,  Q,  QIndex,  QSize,  G,  GIndex,  GSize,  Y,  YIndex,  YSize,  X,  XIndex,  XSize, ref OutBuffer.m_Value,  OutIndex, ref OutSize.m_Value);
		});
	}
	public static Task ExportPublicKeyAsync(this SBPublicKeyCrypto.TElDSAKeyMaterial obj, ByRefParam<byte[]> P, int PIndex, ByRefParam<int> PSize, ByRefParam<byte[]> Q, int QIndex, ByRefParam<int> QSize, ByRefParam<byte[]> G, int GIndex, ByRefParam<int> GSize, ByRefParam<byte[]> Y, int YIndex, ByRefParam<int> YSize) {
		return Task.Run(() => {
			// P, Q, G and Y with their sizes are written back through m_Value, while the index
			// arguments are plain ints the call cannot change.
			obj.ExportPublicKey( ref P.m_Value,  PIndex, ref PSize.m_Value, ref Q.m_Value,  QIndex, ref QSize.m_Value, ref G.m_Value,  GIndex, ref GSize.m_Value, ref Y.m_Value,  YIndex, ref YSize.m_Value);
		});
	}
	/// <summary>
	/// Of the two GenerateAsync overloads, this one takes a single Bits value and calls the base
	/// TElKeyMaterial.Generate through a cast. The next overload forwards separate P and Q sizes to
	/// the DSA type's own Generate.
	/// </summary>
	public static Task GenerateAsync(this SBPublicKeyCrypto.TElDSAKeyMaterial obj, int Bits) {
		return Task.Run(() => {
			((SBCustomCrypto.TElKeyMaterial)(obj)).Generate( Bits);
		});
	}
	public static Task GenerateAsync(this SBPublicKeyCrypto.TElDSAKeyMaterial obj, int PBits, int QBits) {
		return Task.Run(() => {
			obj.Generate( PBits, QBits);
		});
	}
	public static Task ImportPublicKeyAsync(this SBPublicKeyCrypto.TElDSAKeyMaterial obj, byte[] P, int PIndex, int PSize, byte[] Q, int QIndex, int QSize, byte[] G, int GIndex, int GSize, byte[] Y, int YIndex, int YSize) {
		return Task.Run(() => {
			obj.ImportPublicKey( P,  PIndex,  PSize,  Q,  QIndex,  QSize,  G,  GIndex,  GSize,  Y,  YIndex,  YSize);
		});
	}
	public static Task LoadFromXMLAsync(this SBPublicKeyCrypto.TElDSAKeyMaterial obj, string Str) {
		return Task.Run(() => {
			((SBPublicKeyCrypto.TElPublicKeyMaterial)(obj)).LoadFromXML( Str);
		});
	}
	public static Task LoadParametersAsync(this SBPublicKeyCrypto.TElDSAKeyMaterial obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier) {
		return Task.Run(() => {
			((SBPublicKeyCrypto.TElPublicKeyMaterial)(obj)).LoadParameters( AlgorithmIdentifier);
		});
	}
	public static Task LoadPublicAsync(this SBPublicKeyCrypto.TElDSAKeyMaterial obj, byte[] Buffer, int Index, int Size) {
		return Task.Run(() => {
			((SBPublicKeyCrypto.TElPublicKeyMaterial)(obj)).LoadPublic( Buffer,  Index,  Size);
		});
	}
	public static Task LoadSecretAsync(this SBPublicKeyCrypto.TElDSAKeyMaterial obj, byte[] Buffer, int Index, int Size) {
		return Task.Run(() => {
			((SBPublicKeyCrypto.TElPublicKeyMaterial)(obj)).LoadSecret( Buffer,  Index,  Size);
		});
	}
	public static Task<bool> MatchesAsync(this SBPublicKeyCrypto.TElDSAKeyMaterial obj, SBCustomCrypto.TElKeyMaterial Source) {
		return Task.Run<bool>(() => {
			return ((SBPublicKeyCrypto.TElPublicKeyMaterial)(obj)).Matches( Source);
		});
	}
	public static Task SaveParametersAsync(this SBPublicKeyCrypto.TElDSAKeyMaterial obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier) {
		return Task.Run(() => {
			((SBPublicKeyCrypto.TElPublicKeyMaterial)(obj)).SaveParameters( AlgorithmIdentifier);
		});
	}
	/// <summary>
	/// Buffer and Size go in by ref, so SavePublic may replace the array or update the size, and
	/// the holder shows the new values after the await; SaveSecretAsync follows the same pattern.
	/// </summary>
	public static Task SavePublicAsync(this SBPublicKeyCrypto.TElDSAKeyMaterial obj, ByRefParam<byte[]> Buffer, int Index, ByRefParam<int> Size) {
		return Task.Run(() => {
			((SBPublicKeyCrypto.TElPublicKeyMaterial)(obj)).SavePublic( ref Buffer.m_Value,  Index, ref Size.m_Value);
		});
	}
	public static Task SaveSecretAsync(this SBPublicKeyCrypto.TElDSAKeyMaterial obj, ByRefParam<byte[]> Buffer, int Index, ByRefParam<int> Size) {
		return Task.Run(() => {
			((SBPublicKeyCrypto.TElPublicKeyMaterial)(obj)).SaveSecret( ref Buffer.m_Value,  Index, ref Size.m_Value);
		});
	}
	/// <summary>
	/// The string that SaveToXML produces becomes the task result.
	/// </summary>
	public static Task<string> SaveToXMLAsync(this SBPublicKeyCrypto.TElDSAKeyMaterial obj, bool IncludePrivateKey) {
		return Task.Run<string>(() => {
			return ((SBPublicKeyCrypto.TElPublicKeyMaterial)(obj)).SaveToXML( IncludePrivateKey);
		});
	}
} // class TElDSAKeyMaterial_AsyncExtensions
} // namespace Async
} // namespace SBPublicKeyCrypto
