#if !SBX_NO_SECURE_MEMORY
using System;
using SBTypes;
using SBTime;
using SBArrayInternals;
using SBDecimal;
using SBSimpleList;
using SBLinkedList;
using SBUIntArrayList;
using SBStringList;
using SBHTTPConsts;
using SBECCBase;
using SBASN1;
using SBASN1Tree;
using SBStrUtils;
using SBConstants;
using SBSymmetricCrypto;
using SBRSA;
using SBSSH;
using SBPublicKeyCrypto;

namespace SBPublicKeyCrypto.Async
{
	using SBECCBase;
	using SBECUrls;
	using SBECPoint;
	using SBECOperations;
	using SBECDSA;
	using TElECDSAPublicKeyCryptoClass = SBPublicKeyCrypto.TElECDSAPublicKeyCrypto;
	using size_t=System.Int32;
	using DWORD=System.UInt32;
	using ptrdiff_t=System.Int32;
	
	public static class TElECDSAPublicKeyCrypto_AsyncExtensions
	{
		public static System.Threading.Tasks.Task DecodeSignatureAsync(this TElECDSAPublicKeyCrypto obj, byte[] Sig, int SigIndex, int SigSize, ByRefParam<byte[]> R, int RIndex, ByRefParam<int> RSize, ByRefParam<byte[]> S, int SIndex, ByRefParam<int> SSize)
		{
			return System.Threading.Tasks.Task.Run( () => { obj.DecodeSignature(Sig,SigIndex,SigSize,ref R.m_Value,RIndex,ref RSize.m_Value,ref S.m_Value,SIndex,ref SSize.m_Value); } );
		}
		
		public static System.Threading.Tasks.Task EncodeSignatureAsync(this TElECDSAPublicKeyCrypto obj, byte[] R, int RIndex, int RSize, byte[] S, int SIndex, int SSize, ByRefParam<byte[]> Sig, int SigIndex, ByRefParam<int> SigSize)
		{
			return System.Threading.Tasks.Task.Run( () => { obj.EncodeSignature(R,RIndex,RSize,S,SIndex,SSize,ref Sig.m_Value,SigIndex,ref SigSize.m_Value); } );
		}
		
		public static System.Threading.Tasks.Task LoadParametersAsync(this TElECDSAPublicKeyCrypto obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElPublicKeyCrypto)obj).LoadParameters(AlgorithmIdentifier); } );
		}
		
		public static System.Threading.Tasks.Task SaveParametersAsync(this TElECDSAPublicKeyCrypto obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElPublicKeyCrypto)obj).SaveParameters(AlgorithmIdentifier); } );
		}
	}
}
#endif
