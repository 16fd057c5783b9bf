/*
 * Turns SRP key-exchange steps into awaitable thread-pool calls. Each ref output becomes a
 * ByRefParam holder, because a lambda cannot capture a ref parameter.
 */
#pragma warning disable 1591
namespace SBPublicKeyCrypto.Async
{
	using System.Threading.Tasks;
	using SBTypes;
	
	public static class TElSRPPublicKeyCrypto_AsyncExtensions
	{
		
		public static Task GetClientKeyParamAsync(this TElSRPPublicKeyCrypto obj, string UserName, string UserPassword, ByRefParam<byte[]> EncPMS)
		{
			// The call writes through a reference to EncPMS.m_Value, so the holder carries the
			// output. Read it only after the task completes.
			return Task.Run(() => obj.GetClientKeyParam(UserName, UserPassword, ref EncPMS.m_Value));
		}
		
		public static Task GetServerKeyAsync(this TElSRPPublicKeyCrypto obj, ByRefParam<byte[]> PMS)
		{
			// The same holder pattern applies here: PMS.m_Value holds the result once the task has
			// finished.
			return Task.Run(() => obj.GetServerKey(ref PMS.m_Value));
		}
		
		public static Task GetServerKeyParamAsync(this TElSRPPublicKeyCrypto obj, ByRefParam<byte[]> EncPMS)
		{
			return Task.Run(() => obj.GetServerKeyParam(ref EncPMS.m_Value));
		}
		
		public static Task<bool> IsTrustedPrimeAsync(this TElSRPPublicKeyCrypto obj, byte[] N)
		{
			return Task.Run(() => TElSRPPublicKeyCrypto.IsTrustedPrime(N));
		}
	}
}
#pragma warning restore 1591
