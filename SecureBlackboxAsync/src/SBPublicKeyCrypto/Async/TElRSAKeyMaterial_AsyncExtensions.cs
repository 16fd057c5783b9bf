using System;
using SBConstants;
using SBSymmetricCrypto;
using SBUtils;
using SBASN1Tree;
using SBASN1;
using SBStrUtils;
using SBRandom;
using SBHashFunction;
using SBTypes;
using SBCrypto;
using SBRSA;
using SBSignedXmlCommon;
using SBCertKeyMaterial;


namespace SBPublicKeyCrypto.Async
{
    /// <summary>
/// The class provides extension methods of TElRSAKeyMaterial class for asynchronous method calls.
/// </summary>

    public static class TElRSAKeyMaterial_AsyncExtensions
    {
    /// <summary>
	/// Performs the same operation as <see cref="TElKeyMaterial.Assign">TElKeyMaterial.Assign</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task AssignAsync(this TElRSAKeyMaterial obj, SBCustomCrypto.TElKeyMaterial Source)
        {
            // Source is read on a pool thread, so changing it before the task completes can affect
            // what Assign copies.
            return System.Threading.Tasks.Task.Run(
                () => { obj.Assign(Source); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElPublicKeyMaterial.ClearPublic">TElPublicKeyMaterial.ClearPublic</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task ClearPublicAsync(this TElRSAKeyMaterial obj)
        {
            // The call mutates obj on another thread. Await it before using obj again so the calls
            // stay in order.
            return System.Threading.Tasks.Task.Run(
                () => { obj.ClearPublic(); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElPublicKeyMaterial.ClearSecret">TElPublicKeyMaterial.ClearSecret</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task ClearSecretAsync(this TElRSAKeyMaterial obj)
        {
            // As with ClearPublicAsync, await this before the key is used again.
            return System.Threading.Tasks.Task.Run(
                () => { obj.ClearSecret(); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElKeyMaterial.Clone">TElKeyMaterial.Clone</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task<SBCustomCrypto.TElKeyMaterial> CloneAsync(this TElRSAKeyMaterial obj)
        {
            // Task<T>.Run is the static Task.Run inherited by Task<T>. The result type comes from
            // the lambda.
            return System.Threading.Tasks.Task<SBCustomCrypto.TElKeyMaterial>.Run(
                () => { return obj.Clone(); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElRSAKeyMaterial.DecodePrivateKey">TElRSAKeyMaterial.DecodePrivateKey</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task<bool> DecodePrivateKeyAsync(this TElRSAKeyMaterial obj, byte[] Blob, int BlobIndex, int BlobSize, SBTypes.ByRefParam<byte[]> N, int NIndex, SBTypes.ByRefParam<int> NSize, SBTypes.ByRefParam<byte[]> E, int EIndex, SBTypes.ByRefParam<int> ESize, SBTypes.ByRefParam<byte[]> D, int DIndex, SBTypes.ByRefParam<int> DSize)
        {
            // Each buffer and size pair goes in by ref with its current m_Value and is read back
            // after completion. The Index arguments are passed by value and are not returned.
            return System.Threading.Tasks.Task<bool>.Run(
                () => { return obj.DecodePrivateKey(Blob, BlobIndex, BlobSize, ref N.m_Value, NIndex, ref NSize.m_Value, ref E.m_Value, EIndex, ref ESize.m_Value, ref D.m_Value, DIndex, ref DSize.m_Value); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElRSAKeyMaterial.DecodePrivateKey">TElRSAKeyMaterial.DecodePrivateKey</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task<bool> DecodePrivateKeyAsync(this TElRSAKeyMaterial obj, byte[] Blob, int BlobIndex, int BlobSize, SBTypes.ByRefParam<byte[]> N, int NIndex, SBTypes.ByRefParam<int> NSize, SBTypes.ByRefParam<byte[]> E, int EIndex, SBTypes.ByRefParam<int> ESize, SBTypes.ByRefParam<byte[]> D, int DIndex, SBTypes.ByRefParam<int> DSize, SBTypes.ByRefParam<byte[]> P, int PIndex, SBTypes.ByRefParam<int> PSize, SBTypes.ByRefParam<byte[]> Q, int QIndex, SBTypes.ByRefParam<int> QSize, SBTypes.ByRefParam<byte[]> DP, int DPIndex, SBTypes.ByRefParam<int> DPSize, SBTypes.ByRefParam<byte[]> DQ, int DQIndex, SBTypes.ByRefParam<int> DQSize, SBTypes.ByRefParam<byte[]> QInv, int QInvIndex, SBTypes.ByRefParam<int> QInvSize)
        {
            // This overload adds P, Q, DP, DQ and QInv, following the same by-ref buffer and size
            // pattern.
            return System.Threading.Tasks.Task<bool>.Run(
                () => { return obj.DecodePrivateKey(Blob, BlobIndex, BlobSize, ref N.m_Value, NIndex, ref NSize.m_Value, ref E.m_Value, EIndex, ref ESize.m_Value, ref D.m_Value, DIndex, ref DSize.m_Value, ref P.m_Value, PIndex, ref PSize.m_Value, ref Q.m_Value, QIndex, ref QSize.m_Value, ref DP.m_Value, DPIndex, ref DPSize.m_Value, ref DQ.m_Value, DQIndex, ref DQSize.m_Value, ref QInv.m_Value, QInvIndex, ref QInvSize.m_Value); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElRSAKeyMaterial.EncodePrivateKey">TElRSAKeyMaterial.EncodePrivateKey</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task<bool> EncodePrivateKeyAsync(this TElRSAKeyMaterial obj, byte[] N, int NIndex, int NSize, byte[] E, int EIndex, int ESize, byte[] D, int DIndex, int DSize, byte[] P, int PIndex, int PSize, byte[] Q, int QIndex, int QSize, SBTypes.ByRefParam<byte[]> OutBuffer, int OutIndex, SBTypes.ByRefParam<int> OutSize)
        {
            // The input arrays are read on a pool thread and must stay unchanged until the task
            // completes. OutBuffer and OutSize carry values both in and out.
            return System.Threading.Tasks.Task<bool>.Run(
                () => { return obj.EncodePrivateKey(N, NIndex, NSize, E, EIndex, ESize, D, DIndex, DSize, P, PIndex, PSize, Q, QIndex, QSize, ref OutBuffer.m_Value, OutIndex, ref OutSize.m_Value); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElRSAKeyMaterial.EncodePrivateKey">TElRSAKeyMaterial.EncodePrivateKey</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task<bool> EncodePrivateKeyAsync(this TElRSAKeyMaterial obj, byte[] N, int NIndex, int NSize, byte[] E, int EIndex, int ESize, byte[] D, int DIndex, int DSize, byte[] P, int PIndex, int PSize, byte[] Q, int QIndex, int QSize, byte[] DP, int DPIndex, int DPSize, byte[] DQ, int DQIndex, int DQSize, byte[] QInv, int QInvIndex, int QInvSize, SBTypes.ByRefParam<byte[]> OutBuffer, int OutIndex, SBTypes.ByRefParam<int> OutSize)
        {
            return System.Threading.Tasks.Task<bool>.Run(
                () => { return obj.EncodePrivateKey(N, NIndex, NSize, E, EIndex, ESize, D, DIndex, DSize, P, PIndex, PSize, Q, QIndex, QSize, DP, DPIndex, DPSize, DQ, DQIndex, DQSize, QInv, QInvIndex, QInvSize, ref OutBuffer.m_Value, OutIndex, ref OutSize.m_Value); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElRSAKeyMaterial.EncodePrivateKey">TElRSAKeyMaterial.EncodePrivateKey</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task<bool> EncodePrivateKeyAsync(this TElRSAKeyMaterial obj, byte[] PublicModulus, byte[] PublicExponent, byte[] PrivateExponent, SBTypes.ByRefParam<byte[]> OutBuffer, SBTypes.ByRefParam<int> OutSize)
        {
            // This overload takes whole arrays with no index or size arguments. The encoded result
            // comes back through OutBuffer and OutSize.
            return System.Threading.Tasks.Task<bool>.Run(
                () => { return obj.EncodePrivateKey(PublicModulus, PublicExponent, PrivateExponent, ref OutBuffer.m_Value, ref OutSize.m_Value); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElRSAKeyMaterial.EncodePublicKey">TElRSAKeyMaterial.EncodePublicKey</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task<bool> EncodePublicKeyAsync(this TElRSAKeyMaterial obj, byte[] PublicModulus, byte[] PublicExponent, byte[] AlgID, SBTypes.ByRefParam<byte[]> OutBuffer, SBTypes.ByRefParam<int> OutSize, bool InnerValuesOnly)
        {
            // InnerValuesOnly is passed through unchanged. The output pair behaves as in
            // EncodePrivateKeyAsync.
            return System.Threading.Tasks.Task<bool>.Run(
                () => { return obj.EncodePublicKey(PublicModulus, PublicExponent, AlgID, ref OutBuffer.m_Value, ref OutSize.m_Value, InnerValuesOnly); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElPublicKeyMaterial.LoadFromXML">TElPublicKeyMaterial.LoadFromXML</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task LoadFromXMLAsync(this TElRSAKeyMaterial obj, string Str)
        {
            return System.Threading.Tasks.Task.Run(
                () => { obj.LoadFromXML(Str); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElPublicKeyMaterial.LoadParameters">TElPublicKeyMaterial.LoadParameters</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task LoadParametersAsync(this TElRSAKeyMaterial obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier)
        {
            return System.Threading.Tasks.Task.Run(
                () => { obj.LoadParameters(AlgorithmIdentifier); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElPublicKeyMaterial.LoadPublic">TElPublicKeyMaterial.LoadPublic</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task LoadPublicAsync(this TElRSAKeyMaterial obj, byte[] Buffer, int Start, int Size)
        {
            return System.Threading.Tasks.Task.Run(
                () => { obj.LoadPublic(Buffer, Start, Size); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElRSAKeyMaterial.LoadPublic">TElRSAKeyMaterial.LoadPublic</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task LoadPublicAsync(this TElRSAKeyMaterial obj, byte[] Modulus, int ModulusStartIndex, int ModulusSize, byte[] Exponent, int ExponentStartIndex, int ExponentSize)
        {
            return System.Threading.Tasks.Task.Run(
                () => { obj.LoadPublic(Modulus, ModulusStartIndex, ModulusSize, Exponent, ExponentStartIndex, ExponentSize); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElPublicKeyMaterial.LoadSecret">TElPublicKeyMaterial.LoadSecret</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task LoadSecretAsync(this TElRSAKeyMaterial obj, byte[] Buffer, int Start, int Size)
        {
            return System.Threading.Tasks.Task.Run(
                () => { obj.LoadSecret(Buffer, Start, Size); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElPublicKeyMaterial.Matches">TElPublicKeyMaterial.Matches</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task<bool> MatchesAsync(this TElRSAKeyMaterial obj, SBCustomCrypto.TElKeyMaterial Source)
        {
            return System.Threading.Tasks.Task<bool>.Run(
                () => { return obj.Matches(Source); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElRSAKeyMaterial.ReadOAEPParams">TElRSAKeyMaterial.ReadOAEPParams</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task<bool> ReadOAEPParamsAsync(this TElRSAKeyMaterial obj, byte[] InBuffer, int InBufferStart, int InBufferSize, SBTypes.ByRefParam<int> HashAlgorithm, SBTypes.ByRefParam<int> MGFHashAlgorithm, SBTypes.ByRefParam<string> StrLabel)
        {
            // The static ReadOAEPParams is called and obj is never dereferenced, so a null
            // receiver works too. The three outputs are valid only after completion.
            return System.Threading.Tasks.Task<bool>.Run(
                () => { return TElRSAKeyMaterial.ReadOAEPParams(InBuffer, InBufferStart, InBufferSize, ref HashAlgorithm.m_Value, ref MGFHashAlgorithm.m_Value, ref StrLabel.m_Value); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElRSAKeyMaterial.ReadPSSParams">TElRSAKeyMaterial.ReadPSSParams</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task<bool> ReadPSSParamsAsync(this TElRSAKeyMaterial obj, byte[] InBuffer, int InBufferStart, int InBufferSize, SBTypes.ByRefParam<int> HashAlgorithm, SBTypes.ByRefParam<int> SaltSize, SBTypes.ByRefParam<int> MGF, SBTypes.ByRefParam<int> MGFHashAlgorithm, SBTypes.ByRefParam<int> TrailerField)
        {
            // The call is static and obj is unused. All five values come back through their
            // m_Value after the task completes.
            return System.Threading.Tasks.Task<bool>.Run(
                () => { return TElRSAKeyMaterial.ReadPSSParams(InBuffer, InBufferStart, InBufferSize, ref HashAlgorithm.m_Value, ref SaltSize.m_Value, ref MGF.m_Value, ref MGFHashAlgorithm.m_Value, ref TrailerField.m_Value); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElPublicKeyMaterial.SaveParameters">TElPublicKeyMaterial.SaveParameters</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task SaveParametersAsync(this TElRSAKeyMaterial obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier)
        {
            return System.Threading.Tasks.Task.Run(
                () => { obj.SaveParameters(AlgorithmIdentifier); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElPublicKeyMaterial.SavePublic">TElPublicKeyMaterial.SavePublic</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task SavePublicAsync(this TElRSAKeyMaterial obj, SBTypes.ByRefParam<byte[]> Buffer, int Start, SBTypes.ByRefParam<int> Size)
        {
            // Buffer and Size go in by ref and hold the call's output afterwards. Start is passed
            // by value.
            return System.Threading.Tasks.Task.Run(
                () => { obj.SavePublic(ref Buffer.m_Value, Start, ref Size.m_Value); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElPublicKeyMaterial.SaveSecret">TElPublicKeyMaterial.SaveSecret</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task SaveSecretAsync(this TElRSAKeyMaterial obj, SBTypes.ByRefParam<byte[]> Buffer, int Start, SBTypes.ByRefParam<int> Size)
        {
            // This follows the same ref pattern as SavePublicAsync. Buffer.m_Value then holds
            // secret key bytes.
            return System.Threading.Tasks.Task.Run(
                () => { obj.SaveSecret(ref Buffer.m_Value, Start, ref Size.m_Value); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElPublicKeyMaterial.SaveToXML">TElPublicKeyMaterial.SaveToXML</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task<string> SaveToXMLAsync(this TElRSAKeyMaterial obj, bool IncludePrivateKey)
        {
            // IncludePrivateKey is forwarded as is to the synchronous call.
            return System.Threading.Tasks.Task<string>.Run(
                () => { return obj.SaveToXML(IncludePrivateKey); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElRSAKeyMaterial.WriteOAEPParams">TElRSAKeyMaterial.WriteOAEPParams</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task<byte[]> WriteOAEPParamsAsync(this TElRSAKeyMaterial obj, int HashAlgorithm, int MGFHashAlgorithm, string StrLabel)
        {
            // The call is static and obj is never dereferenced.
            return System.Threading.Tasks.Task<byte[]>.Run(
                () => { return TElRSAKeyMaterial.WriteOAEPParams(HashAlgorithm, MGFHashAlgorithm, StrLabel); });
        }

	/// <summary>
	/// Performs the same operation as <see cref="TElRSAKeyMaterial.WritePSSParams">TElRSAKeyMaterial.WritePSSParams</see> does
	///  by invoking it via a task.
	/// </summary>
	/// 
        public static System.Threading.Tasks.Task<byte[]> WritePSSParamsAsync(this TElRSAKeyMaterial obj, int HashAlgorithm, int SaltSize, int MGFAlgorithm, int TrailerField)
        {
            // The call is static, and the encoded bytes are the task's result.
            return System.Threading.Tasks.Task<byte[]>.Run(
                () => { return TElRSAKeyMaterial.WritePSSParams(HashAlgorithm, SaltSize, MGFAlgorithm, TrailerField); });
        }
    }
}
