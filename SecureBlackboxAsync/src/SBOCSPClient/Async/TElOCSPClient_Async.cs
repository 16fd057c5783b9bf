using SBOCSPClient;
using SBTypes;
using System;
using System.Threading.Tasks;

namespace SBOCSPClient.Async
{
    /// <summary>
    /// Provides async support for the <see cref="TElOCSPClient"/> type.
    /// </summary>    
    public static class TElOCSPClient_AsyncExtensions
    {
        /// <summary>
        ///  Creates a new OCSP request, which is used then in <see cref="PerformRequestAsync"/> method.
        /// </summary>        
        public static Task<int> CreateRequestAsync(this TElOCSPClient obj, ByRefParam<byte[]> Request)
        {
            // Task.Run runs the blocking CreateRequest on a thread pool thread. Request is a
            // ByRefParam because a lambda cannot capture a ref parameter. Its m_Value holds the
            // encoded request only once the task has completed.
            return Task.Run(() => obj.CreateRequest(ref Request.m_Value));
        }

        /// <summary>
        ///  Reads the certificate status code from the response.
        /// </summary>        
        /// <param name="Index"> The index of the certificate. Currently not supported (should be 0) </param>        
        public static Task<short> GetCertStatusAsync(this TElOCSPClient obj, int Index)
        {
            // Index is passed through unchecked. An invalid value fails inside GetCertStatus, and
            // the exception is rethrown when the task is awaited.
            return Task.Run(() => obj.GetCertStatus(Index));
        }

        /// <summary>
        ///  Retrieves the time for a next update.
        /// </summary>        
        /// <param name="Index"> The index of the certificate record in the response we are requesting the date for </param>        
        public static Task<DateTime> GetNextUpdateAsync(this TElOCSPClient obj, int Index)
        {
            return Task.Run(() => obj.GetNextUpdate(Index));
        }

        /// <summary>
        ///  Used to retrieve the revocation reason value.
        /// </summary>        
        /// <param name="Index"> The index of the certificate record in the response we are requesting the reason code for </param>        
        public static Task<int> GetRevocationReasonAsync(this TElOCSPClient obj, int Index)
        {
            return Task.Run(() => obj.GetRevocationReason(Index));
        }

        /// <summary>
        ///  Used to retrieve the time of revocation.
        /// </summary>        
        /// <param name="Index"> The index of the certificate record in the response we are requesting the time for </param>        
        public static Task<DateTime> GetRevocationTimeAsync(this TElOCSPClient obj, int Index)
        {
            return Task.Run(() => obj.GetRevocationTime(Index));
        }

        /// <summary>
        ///  Retrieves the date of the last update of the server information.
        /// </summary>        
        /// <param name="Index"> The index of the certificate record in the response we are requesting the time for </param>        
        public static Task<DateTime> GetThisUpdateAsync(this TElOCSPClient obj, int Index)
        {
            return Task.Run(() => obj.GetThisUpdate(Index));
        }

        /// <summary>
        ///  Actually performs the request and obtains the reply from the responder.
        /// </summary>        
        public static Task<int> PerformRequestAsync(this TElOCSPClient obj, ByRefParam<short> ServerResult, ByRefParam<byte[]> Reply)
        {
            // Both outputs are written into m_Value when PerformRequest returns, so read them only
            // after awaiting. Nothing here orders calls on obj. Await CreateRequestAsync first,
            // and don't start another call on the same client while this one runs.
            return Task.Run(() => obj.PerformRequest(ref ServerResult.m_Value, ref Reply.m_Value));
        }

        /// <summary>
        ///  Given the the response from the OCSP responder, code analyzes the response, and reports the
        ///  certificate status.
        /// </summary>        
        /// <param name="Reply"> A reply buffer received from the OCSP responder </param>        
        public static Task<int> ProcessReplyAsync(this TElOCSPClient obj, byte[] Reply, ByRefParam<short> ServerResult)
        {
            // Reply refers to the caller's own array, so leave it unmodified until the task
            // completes.
            return Task.Run(() => obj.ProcessReply(Reply, ref ServerResult.m_Value));
        }

        /// <summary>
        ///  Determines whether the location supplied can be used with the protocol implemented by the component.
        /// </summary>        
        /// <param name="URI"> A location to analyze the support for </param>        
        public static Task<bool> SupportsLocationAsync(this TElOCSPClient obj, string URI)
        {
            return Task.Run(() => obj.SupportsLocation(URI));
        }
    }
}
