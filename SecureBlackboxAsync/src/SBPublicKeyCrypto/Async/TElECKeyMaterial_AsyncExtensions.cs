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
using SBECCBase;
using SBASN1;
using SBASN1Tree;
using SBStrUtils;
using SBConstants;
using SBPublicKeyCrypto;

namespace SBPublicKeyCrypto.Async
{
	using SBECCBase;
	using SBECUrls;
	using SBECPoint;
	using SBECOperations;
	using SBECDSA;
	using TElECKeyMaterialClass = SBPublicKeyCrypto.TElECKeyMaterial;
	using size_t=System.Int32;
	using ptrdiff_t=System.Int32;
	
	public static class TElECKeyMaterial_AsyncExtensions
	{
		public static System.Threading.Tasks.Task AssignAsync(this TElECKeyMaterial obj, TElKeyMaterial Source)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElKeyMaterial)obj).Assign(Source); } );
		}
		
		public static System.Threading.Tasks.Task ClearPublicAsync(this TElECKeyMaterial obj)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElPublicKeyMaterial)obj).ClearPublic(); } );
		}
		
		public static System.Threading.Tasks.Task ClearSecretAsync(this TElECKeyMaterial obj)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElPublicKeyMaterial)obj).ClearSecret(); } );
		}
		
		public static System.Threading.Tasks.Task<TElKeyMaterial> CloneAsync(this TElECKeyMaterial obj)
		{
			return System.Threading.Tasks.Task.Run( () => { return ((TElKeyMaterial)obj).Clone(); } );
		}
		
		public static System.Threading.Tasks.Task<bool> DecodePrivateKeyAsync(this TElECKeyMaterial obj, byte[] Blob, int BlobIndex, int BlobSize, ByRefParam<byte[]> D, int DIndex, ByRefParam<int> DSize, ByRefParam<byte[]> Qx, int QxIndex, ByRefParam<int> QxSize, ByRefParam<byte[]> Qy, int QyIndex, ByRefParam<int> QySize, ByRefParam<int> Curve)
		{
			return System.Threading.Tasks.Task.Run( () => { return obj.DecodePrivateKey(Blob,BlobIndex,BlobSize,ref D.m_Value,DIndex,ref DSize.m_Value,ref Qx.m_Value,QxIndex,ref QxSize.m_Value,ref Qy.m_Value,QyIndex,ref QySize.m_Value,ref Curve.m_Value); } );
		}
		
		public static System.Threading.Tasks.Task<bool> EncodePrivateKeyAsync(this TElECKeyMaterial obj, byte[] D, int DIndex, int DSize, byte[] Qx, int QxIndex, int QxSize, byte[] Qy, int QyIndex, int QySize, int Curve, ByRefParam<byte[]> OutBuffer, int OutIndex, ByRefParam<int> OutSize)
		{
			return System.Threading.Tasks.Task.Run( () => { return obj.EncodePrivateKey(D,DIndex,DSize,Qx,QxIndex,QxSize,Qy,QyIndex,QySize,Curve,ref OutBuffer.m_Value,OutIndex,ref OutSize.m_Value); } );
		}
		
		public static System.Threading.Tasks.Task ExportPublicKeyAsync(this TElECKeyMaterial obj, ByRefParam<byte[]> QX, int QXIndex, ByRefParam<int> QXSize, ByRefParam<byte[]> QY, int QYIndex, ByRefParam<int> QYSize)
		{
			return System.Threading.Tasks.Task.Run( () => { obj.ExportPublicKey(ref QX.m_Value,QXIndex,ref QXSize.m_Value,ref QY.m_Value,QYIndex,ref QYSize.m_Value); } );
		}
		
		public static System.Threading.Tasks.Task GenerateAsync(this TElECKeyMaterial obj)
		{
			return System.Threading.Tasks.Task.Run( () => { obj.Generate(); } );
		}
		
		public static System.Threading.Tasks.Task ImportPublicKeyAsync(this TElECKeyMaterial obj, byte[] QX, int QXIndex, int QXSize, byte[] QY, int QYIndex, int QYSize)
		{
			return System.Threading.Tasks.Task.Run( () => { obj.ImportPublicKey(QX,QXIndex,QXSize,QY,QYIndex,QYSize); } );
		}
		
		public static System.Threading.Tasks.Task LoadParametersAsync(this TElECKeyMaterial obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElPublicKeyMaterial)obj).LoadParameters(AlgorithmIdentifier); } );
		}
		
		public static System.Threading.Tasks.Task LoadPublicAsync(this TElECKeyMaterial obj, byte[] Buffer, int Index, int Size)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElPublicKeyMaterial)obj).LoadPublic(Buffer,Index,Size); } );
		}
		
		public static System.Threading.Tasks.Task LoadSecretAsync(this TElECKeyMaterial obj, byte[] Buffer, int Index, int Size)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElPublicKeyMaterial)obj).LoadSecret(Buffer,Index,Size); } );
		}
		
		public static System.Threading.Tasks.Task<bool> MatchesAsync(this TElECKeyMaterial obj, TElKeyMaterial Source)
		{
			return System.Threading.Tasks.Task.Run( () => { return ((TElPublicKeyMaterial)obj).Matches(Source); } );
		}
		
		public static System.Threading.Tasks.Task SaveParametersAsync(this TElECKeyMaterial obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElPublicKeyMaterial)obj).SaveParameters(AlgorithmIdentifier); } );
		}
		
		public static System.Threading.Tasks.Task SavePublicAsync(this TElECKeyMaterial obj, ByRefParam<byte[]> Buffer, int Index, ByRefParam<int> Size)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElPublicKeyMaterial)obj).SavePublic(ref Buffer.m_Value,Index,ref Size.m_Value); } );
		}
		
		public static System.Threading.Tasks.Task SaveSecretAsync(this TElECKeyMaterial obj, ByRefParam<byte[]> Buffer, int Index, ByRefParam<int> Size)
		{
			return System.Threading.Tasks.Task.Run( () => { ((TElPublicKeyMaterial)obj).SaveSecret(ref Buffer.m_Value,Index,ref Size.m_Value); } );
		}
	}
}
#endif
