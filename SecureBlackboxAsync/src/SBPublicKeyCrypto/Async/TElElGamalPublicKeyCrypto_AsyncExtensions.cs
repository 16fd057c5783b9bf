namespace SBPublicKeyCrypto.Async
{
	using System.Threading.Tasks;

	using SBTypes;
	using SBArrayTypes;
	using SBConstants;
	
	using SBCustomCrypto;
	using SBBinaryTools;
	using SBPKCS11T;
	using SBX509;
	using SBGOSTCommon;
	using SBAlgorithmIdentifier;
	using SBCryptoProv;
	using SBSHA2;


	/// <summary>
	/// An Async methods container for TElElGamalPublicKeyCrypto. 
	/// </summary>
	public static class TElElGamalPublicKeyCrypto_AsyncExtensions
	{
	
		/// <summary>
		/// Extracts a PrivateResult into its separate parts.
		/// </summary>

		public static Task DecodeResultAsync(this TElElGamalPublicKeyCrypto obj, byte[] Blob, int BlobIndex, int BlobSize, ByRefParam<byte[]> A, int AIndex, ByRefParam<int> ASize, ByRefParam<byte[]> B, int BIndex, ByRefParam<int> BSize)
		{
		// A, ASize, B and BSize receive their values through the holders' fields only when the
		// task completes, and Blob must stay unchanged until then.
		return Task.Run(()=> obj.DecodeResult(Blob, BlobIndex, BlobSize, ref A.m_Value, AIndex, ref ASize.m_Value, ref B.m_Value, BIndex, ref BSize.m_Value));
		}
		
		/// <summary>
		/// Encodes a PrivateResult into a single buffer.
		/// </summary>

		public static Task EncodeResultAsync(this TElElGamalPublicKeyCrypto obj, byte[] A, int AIndex, int ASize, byte[] B, int BIndex, int BSize, ByRefParam<byte[]> Blob, int BlobIndex, ByRefParam<int> BlobSize)
		{
		// Blob and BlobSize are updated in their holders only after the task has run.
		return Task.Run(()=> obj.EncodeResult(A, AIndex, ASize, B, BIndex, BSize, ref Blob.m_Value, BlobIndex, ref BlobSize.m_Value));
		}
		
	}
}
