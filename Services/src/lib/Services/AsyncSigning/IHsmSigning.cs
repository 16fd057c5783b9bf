/*
 * Declares a signing contract in which StartSigning and GetStatus both return SigningResponseData.
 * It also declares a four-state status enum and a logging setup that takes separate info and error
 * callbacks.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace ZalmeVel.Dss.Desktop.Sbr.Services.AsyncSigning
{
    public enum SigningStatus
    { 
        Started,
        Running, 
        Error, 
        Done 
    }

    public interface IHsmSigning
    {
        void SetupLogging(Action<string> info, Action<string> error);
        SigningResponseData StartSigning(SigningRequestData request);
        SigningResponseData GetStatus(SigningStatusRequest request);
    }
}
