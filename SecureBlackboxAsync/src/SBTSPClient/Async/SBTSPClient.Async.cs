/*
 * Wraps TSP client calls in Task.Run, so timestamp requests and CMS parsing run on a thread-pool
 * thread. Results come back as the task value, and the out values of Timestamp are written into
 * caller-supplied ByRefParam wrappers.
 */
namespace SBTSPClient.Async
{
   using SBTypes;
   using System.Threading.Tasks;
   using System;

   using SBX509;
   using SBTSPCommon;
   
 
 	public static class TElClientTSPInfo_AsyncExtensions
    {
        public static Task<TElX509Certificate> GetSignerCertificateAsync(this TElClientTSPInfo obj)
        {
            return Task.Run(() => obj.GetSignerCertificate());
        }
        public static Task<int> ParseCMSAsync(this TElClientTSPInfo obj, Byte[] CMSData)
        {
            return Task.Run(() => obj.ParseCMS( CMSData));
        }
        public static Task<int> ParseCMSAsync(this TElClientTSPInfo obj, Byte[] CMSData, bool NoOuterInfo)
        {
            return Task.Run(() => obj.ParseCMS( CMSData, NoOuterInfo));
        }
        public static Task ResetAsync(this TElClientTSPInfo obj)
        {
            // Casting to TElTSPInfo binds the call to Reset as declared on that base type.
            return Task.Run(() => ((TElTSPInfo)(obj)).Reset());
        }
    }
    public static class TElCustomTSPClient_AsyncExtensions
    {
        /// <summary>
        /// ServerResult, FailureInfo and ReplyCMS hold the out values only once the returned task
        /// has completed.
        /// </summary>
        public static Task<int> TimestampAsync(this TElCustomTSPClient obj, Byte[] HashedData, ByRefParam<int> ServerResult, ByRefParam<int> FailureInfo, ByRefParam<byte[]> ReplyCMS)
        {
            return Task.Run(() => obj.Timestamp( HashedData, out ServerResult.m_Value, out FailureInfo.m_Value, out ReplyCMS.m_Value));
        }
    }
    public static class TElFileTSPClient_AsyncExtensions
    {
        /// <summary>
        /// Routes the file client through the TElCustomTSPClient Timestamp, which is the same call
        /// the TElCustomTSPClient wrapper makes.
        /// </summary>
        public static Task<int> TimestampAsync(this TElFileTSPClient obj, Byte[] HashedData, ByRefParam<int> ServerResult, ByRefParam<int> FailureInfo, ByRefParam<byte[]> ReplyCMS)
        {
            return Task.Run(() => ((TElCustomTSPClient)(obj)).Timestamp( HashedData, out ServerResult.m_Value, out FailureInfo.m_Value, out ReplyCMS.m_Value));
        }
    }
}
