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
using SBBinUtils;
using SBCustomCrypto;
using SBECC;
using SBASN1;
using SBASN1Tree;
using SBStrUtils;
using SBConstants;
using SBSymmetricCrypto;
using SBPublicKeyCrypto;

namespace SBPublicKeyCrypto.Async
{
	using TElEdDSAKeyMaterialClass = SBPublicKeyCrypto.TElEdDSAKeyMaterial;
	using size_t=System.Int32;
	using ptrdiff_t=System.Int32;
	
	public static class TElEdDSAKeyMaterial_AsyncExtensions
	{
		public static System.Threading.Tasks.Task AssignAsync(this TElEdDSAKeyMaterial obj, TElKeyMaterial Source)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElKeyMaterial)obj).Assign(Source); } );
		}
		
		public static System.Threading.Tasks.Task ClearPublicAsync(this TElEdDSAKeyMaterial obj)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElPublicKeyMaterial)obj).ClearPublic(); } );
		}
		
		public static System.Threading.Tasks.Task ClearSecretAsync(this TElEdDSAKeyMaterial obj)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElPublicKeyMaterial)obj).ClearSecret(); } );
		}
		
		public static System.Threading.Tasks.Task<TElKeyMaterial> CloneAsync(this TElEdDSAKeyMaterial obj)
		{
			return System.Threading.Tasks.Task.Run( () => { return ((TElKeyMaterial)obj).Clone(); } );
		}
		
		public static System.Threading.Tasks.Task LoadParametersAsync(this TElEdDSAKeyMaterial obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElPublicKeyMaterial)obj).LoadParameters(AlgorithmIdentifier); } );
		}
		
		public static System.Threading.Tasks.Task LoadPublicAsync(this TElEdDSAKeyMaterial obj, byte[] Buffer, int Index, int Size)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElPublicKeyMaterial)obj).LoadPublic(Buffer,Index,Size); } );
		}
		
		public static System.Threading.Tasks.Task LoadSecretAsync(this TElEdDSAKeyMaterial obj, byte[] Buffer, int Index, int Size)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElPublicKeyMaterial)obj).LoadSecret(Buffer,Index,Size); } );
		}
		
		public static System.Threading.Tasks.Task<bool> MatchesAsync(this TElEdDSAKeyMaterial obj, TElKeyMaterial Source)
		{
			return System.Threading.Tasks.Task.Run( () => { return ((TElPublicKeyMaterial)obj).Matches(Source); } );
		}
		
		public static System.Threading.Tasks.Task SaveParametersAsync(this TElEdDSAKeyMaterial obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElPublicKeyMaterial)obj).SaveParameters(AlgorithmIdentifier); } );
		}
		
		public static System.Threading.Tasks.Task SavePublicAsync(this TElEdDSAKeyMaterial obj, ByRefParam<byte[]> Buffer, int Index, ByRefParam<int> Size)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElPublicKeyMaterial)obj).SavePublic(ref Buffer.m_Value,Index,ref Size.m_Value); } );
		}
		
		public static System.Threading.Tasks.Task SaveSecretAsync(this TElEdDSAKeyMaterial obj, ByRefParam<byte[]> Buffer, int Index, ByRefParam<int> Size)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElPublicKeyMaterial)obj).SaveSecret(ref Buffer.m_Value,Index,ref Size.m_Value); } );
		}
	}
}
#endif
