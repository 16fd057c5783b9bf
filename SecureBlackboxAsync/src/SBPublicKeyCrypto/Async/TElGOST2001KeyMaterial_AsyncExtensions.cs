namespace SBPublicKeyCrypto.Async
{
	using System;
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
	/// Contains Async extensions for TElGOST2001KeyMaterial class. 
	/// </summary>
	public static class TElGOST2001KeyMaterial_AsyncExtensions
	{
	
		/// <summary>
		/// Assigns one key to another.
		/// </summary>

		public static Task AssignAsync(this TElGOST2001KeyMaterial obj, SBCustomCrypto.TElKeyMaterial Source)
		{
		return Task.Run(()=> obj.Assign(Source));
		}
		
		/// <summary>
		/// Clears the public part of the key.
		/// </summary>

		public static Task ClearPublicAsync(this TElGOST2001KeyMaterial obj)
		{
		return Task.Run(()=> obj.ClearPublic());
		}
		
		/// <summary>
		/// Clears the secret part of the key.
		/// </summary>

		public static Task ClearSecretAsync(this TElGOST2001KeyMaterial obj)
		{
		return Task.Run(()=> obj.ClearSecret());
		}
		
		/// <summary>
		/// Returns a nearly exact copy of an object.
		/// </summary>

		public static Task<SBCustomCrypto.TElKeyMaterial> CloneAsync(this TElGOST2001KeyMaterial obj)
		{
		return Task.Run(()=> obj.Clone());
		}
		
		/// <summary>
		/// Generates a key.
		/// </summary>

		public static Task GenerateAsync(this TElGOST2001KeyMaterial obj)
		{
		// Generate runs on a thread-pool thread, and any exception it throws is stored in the
		// returned task and rethrown when awaited.
		return Task.Run(()=> obj.Generate());
		}
		
		/// <summary>
		/// Loads key parameters from an algorithm identifier.
		/// </summary>

		public static Task LoadParametersAsync(this TElGOST2001KeyMaterial obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier)
		{
		return Task.Run(()=> obj.LoadParameters(AlgorithmIdentifier));
		}
		
		/// <summary>
		/// Loads the public part of the key.
		/// </summary>

		public static Task LoadPublicAsync(this TElGOST2001KeyMaterial obj, byte[] Buffer, int Index, int Size)
		{
		// Buffer is read after this call returns, so keep its contents fixed until the task is
		// done.
		return Task.Run(()=> obj.LoadPublic(Buffer, Index, Size));
		}
		
		/// <summary>
		/// Loads the secret part of the key.
		/// </summary>

		public static Task LoadSecretAsync(this TElGOST2001KeyMaterial obj, byte[] Buffer, int Index, int Size)
		{
		return Task.Run(()=> obj.LoadSecret(Buffer, Index, Size));
		}
		
		/// <summary>
		/// Verifies if a key pair matches or not.
		/// </summary>

		public static Task<bool> MatchesAsync(this TElGOST2001KeyMaterial obj, SBCustomCrypto.TElKeyMaterial Source)
		{
		return Task.Run(()=> obj.Matches(Source));
		}
		
		/// <summary>
		/// Saves key parameters to an algorithm identifier.
		/// </summary>

		public static Task SaveParametersAsync(this TElGOST2001KeyMaterial obj, SBAlgorithmIdentifier.TElAlgorithmIdentifier AlgorithmIdentifier)
		{
		// The identifier is filled on another thread, so it should not be read until this task
		// completes.
		return Task.Run(()=> obj.SaveParameters(AlgorithmIdentifier));
		}
		
		/// <summary>
		/// Saves the public part of the key.
		/// </summary>

		public static Task SavePublicAsync(this TElGOST2001KeyMaterial obj, ByRefParam<byte[]> Buffer, int Index, ByRefParam<int> Size)
		{
		// Buffer and Size are written through the holders' m_Value fields on a pool thread, so
		// read them only after awaiting the task.
		return Task.Run(()=> obj.SavePublic(ref Buffer.m_Value, Index, ref Size.m_Value));
		}
		
		/// <summary>
		/// Saves the secret part of the key.
		/// </summary>

		public static Task SaveSecretAsync(this TElGOST2001KeyMaterial obj, ByRefParam<byte[]> Buffer, int Index, ByRefParam<int> Size)
		{
		// Buffer and Size likewise hold the secret output only after completion.
		return Task.Run(()=> obj.SaveSecret(ref Buffer.m_Value, Index, ref Size.m_Value));
		}
		
	}
}
