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
	/// Contains Async extensions for TElElGamalKeyMaterial class. 
	/// </summary>
	public static class TElElGamalKeyMaterial_AsyncExtensions
	{
	
		/// <summary>
		/// Assigns one key to another.
		/// </summary>

		public static Task AssignAsync(this TElElGamalKeyMaterial obj, SBCustomCrypto.TElKeyMaterial Source)
		{
		// Nothing here serializes calls, so several of these tasks may run against the same key
		// object at the same time.
		return Task.Run(()=> obj.Assign(Source));
		}
		
		/// <summary>
		/// Clears the public part of the key.
		/// </summary>

		public static Task ClearPublicAsync(this TElElGamalKeyMaterial obj)
		{
		return Task.Run(()=> obj.ClearPublic());
		}
		
		/// <summary>
		/// Clears the secret part of the key.
		/// </summary>

		public static Task ClearSecretAsync(this TElElGamalKeyMaterial obj)
		{
		return Task.Run(()=> obj.ClearSecret());
		}
		
		/// <summary>
		/// Returns a nearly exact copy of an object.
		/// </summary>

		public static Task<SBCustomCrypto.TElKeyMaterial> CloneAsync(this TElElGamalKeyMaterial obj)
		{
		return Task.Run(()=> obj.Clone());
		}
		
		/// <summary>
		/// Loads key material from XML.
		/// </summary>

		public static Task LoadFromXMLAsync(this TElElGamalKeyMaterial obj, string Str)
		{
		return Task.Run(()=> obj.LoadFromXML(Str));
		}
		
		/// <summary>
		/// Loads the key material.
		/// </summary>

		public static Task LoadPublicAsync(this TElElGamalKeyMaterial obj, byte[] P, int PIndex, int PSize, byte[] G, int GIndex, int GSize, byte[] Y, int YIndex, int YSize)
		{
		// The arrays are read on a thread-pool thread after this method returns, so they must not
		// be changed until the task completes.
		return Task.Run(()=> obj.LoadPublic(P, PIndex, PSize, G, GIndex, GSize, Y, YIndex, YSize));
		}
		
		/// <summary>
		/// Loads the key material.
		/// </summary>

		public static Task LoadSecretAsync(this TElElGamalKeyMaterial obj, byte[] P, int PIndex, int PSize, byte[] G, int GIndex, int GSize, byte[] Y, int YIndex, int YSize, byte[] X, int XIndex, int XSize)
		{
		return Task.Run(()=> obj.LoadSecret(P, PIndex, PSize, G, GIndex, GSize, Y, YIndex, YSize, X, XIndex, XSize));
		}
		
		/// <summary>
		/// Verifies if a key pair matches or not.
		/// </summary>

		public static Task<bool> MatchesAsync(this TElElGamalKeyMaterial obj, SBCustomCrypto.TElKeyMaterial Source)
		{
		return Task.Run(()=> obj.Matches(Source));
		}
		
		/// <summary>
		/// Saves the public part of the key.
		/// </summary>

		public static Task SavePublicAsync(this TElElGamalKeyMaterial obj, ByRefParam<byte[]> Buffer, int Index, ByRefParam<int> Size)
		{
		// The ref arguments bind to fields of the ByRefParam holders, so the updated buffer and
		// size appear there only after the returned task has completed.
		return Task.Run(()=> obj.SavePublic(ref Buffer.m_Value, Index, ref Size.m_Value));
		}
		
		/// <summary>
		/// Saves the secret part of the key.
		/// </summary>

		public static Task SaveSecretAsync(this TElElGamalKeyMaterial obj, ByRefParam<byte[]> Buffer, int Index, ByRefParam<int> Size)
		{
		// As with SavePublicAsync, Buffer and Size hold the results only after the task completes.
		return Task.Run(()=> obj.SaveSecret(ref Buffer.m_Value, Index, ref Size.m_Value));
		}
		
		/// <summary>
		/// Saves key material to an XML string.
		/// </summary>

		public static Task<string> SaveToXMLAsync(this TElElGamalKeyMaterial obj, bool IncludePrivateKey)
		{
		// Any exception from SaveToXML is stored in the task and rethrown when it is awaited.
		return Task.Run(()=> obj.SaveToXML(IncludePrivateKey));
		}
		
	}
}
