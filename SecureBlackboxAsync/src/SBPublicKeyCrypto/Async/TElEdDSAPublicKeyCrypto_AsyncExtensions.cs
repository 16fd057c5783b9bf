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
using SBECC;
using SBASN1;
using SBASN1Tree;
using SBStrUtils;
using SBBinUtils;
using SBCustomCrypto;
using SBConstants;
using SBSymmetricCrypto;
using SBPublicKeyCrypto;

namespace SBPublicKeyCrypto.Async
{
	using TElEdDSAPublicKeyCryptoClass = SBPublicKeyCrypto.TElEdDSAPublicKeyCrypto;
	using size_t=System.Int32;
	
	public static class TElEdDSAPublicKeyCrypto_AsyncExtensions
	{
		public static System.Threading.Tasks.Task LoadParametersAsync(this TElEdDSAPublicKeyCrypto obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElPublicKeyCrypto)obj).LoadParameters(AlgorithmIdentifier); } );
		}
		
		public static System.Threading.Tasks.Task SaveParametersAsync(this TElEdDSAPublicKeyCrypto obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElPublicKeyCrypto)obj).SaveParameters(AlgorithmIdentifier); } );
		}
	}
}
#endif
