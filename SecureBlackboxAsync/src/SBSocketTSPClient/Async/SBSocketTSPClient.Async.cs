/*
 * Runs the blocking time-stamp request on a pool thread. The server result, failure info and reply
 * CMS arrive in the wrappers' m_Value fields once the task completes.
 */
using System.Threading.Tasks;

namespace SBSocketTSPClient.Async
{
	public static class TElSocketTSPClient_AsyncExtensions
	{
		public static Task<int> TimestampAsync(this SBSocketTSPClient.TElSocketTSPClient obj, byte[] HashedData, SBTypes.ByRefParam<int> ServerResult, 
			SBTypes.ByRefParam<int> FailureInfo, SBTypes.ByRefParam<byte[]> ReplyCMS)
		{
			return Task.Run(() => obj.Timestamp(HashedData, out ServerResult.m_Value, out FailureInfo.m_Value, out ReplyCMS.m_Value));
		}
	}
}
