using SBOCSPClient;
using SBPKCS7Utils;
using SBPKICommon;
using SBTypes;
using SBX509;
using System;
using System.Threading.Tasks;

namespace SBOCSPClient.Async
{
    /// <summary>
    /// Provides async support for the <see cref="TElOCSPResponse"/> type.
    /// </summary>    
    public static class TElOCSPResponse_AsyncExtensions
    {
        /// <summary>
        ///  Assigns parameters of the response from a different response.
        /// </summary>        
        public static Task AssignAsync(this TElOCSPResponse obj, TElOCSPResponse Source)
        {
            // Like every wrapper here, this adds no locking. The synchronous call runs against obj
            // on a thread pool thread, so await it before using obj or Source in another call.
            return Task.Run(() => obj.Assign(Source));
        }

        /// <summary>
        ///  Resets all the devoted parameters and restores to the original state.
        /// </summary>        
        public static Task ClearAsync(this TElOCSPResponse obj)
        {
            return Task.Run(() => obj.Clear());
        }

        /// <summary>
        ///  Determines whether the object holds the same parameters as the OtherResponse.
        /// </summary>        
        public static Task<bool> EqualsToAsync(this TElOCSPResponse obj, TElOCSPResponse OtherResponse)
        {
            return Task.Run(() => obj.EqualsTo(OtherResponse));
        }

        /// <summary>
        ///  Returns the index of the single response corresponding to the provided signer and issuer information.
        /// </summary>
        /// <param name="Signer"> Signer information used to search the corresponding response </param>        
        /// <param name="Issuer"> Signer's issuer certificate </param>        
        public static Task<int> FindResponseAsync(this TElOCSPResponse obj, TElPKCS7Issuer Signer, TElX509Certificate Issuer)
        {
            // The two FindResponseAsync overloads differ only in the first argument's type.
            // Overload resolution picks one by its compile-time type.
            return Task.Run(() => obj.FindResponse(Signer, Issuer));
        }

        /// <summary>
        ///  Locates the single response corresponding to the provided certificate issuer pair.
        /// </summary>
        /// <param name="Cert"> Signer certificate used to search the corresponding response </param>        
        /// <param name="Issuer"> Signer's issuer certificate </param>        
        public static Task<int> FindResponseAsync(this TElOCSPResponse obj, TElX509Certificate Cert, TElX509Certificate Issuer)
        {
            return Task.Run(() => obj.FindResponse(Cert, Issuer));
        }

        /// <summary>
        ///  Retrieves the hash of the response using the specified algorithm.
        /// </summary>        
        /// <param name="Alg"> One of the SB_ALGORITHM_XXX constants </param>        
        public static Task<byte[]> GetOCSPResponseHashAsync(this TElOCSPResponse obj, int Alg)
        {
            // Alg goes through unchanged, and any error from GetOCSPResponseHash shows up only
            // when the task is awaited.
            return Task.Run(() => obj.GetOCSPResponseHash(Alg));
        }

        /// <summary>
        ///  Provides access indirectly to the internal single responses through an index.
        /// </summary>        
        /// <param name="Index"> An index of the response to retrieve </param>        
        /// <returns> An instance of the <see cref="SBOCSPClient.TElOCSPSingleResponse"/> class. </returns>
        public static Task<TElOCSPSingleResponse> GetResponseAsync(this TElOCSPResponse obj, int Index)
        {
            // The returned single response comes straight from GetResponse; this wrapper neither
            // copies it nor checks Index.
            return Task.Run(() => obj.GetResponse(Index));
        }

        /// <summary>
        ///  Returns the certificate used for signing the current OCSP response.
        /// </summary>        
        /// <returns> An instance of the <see cref="SBX509.TElX509Certificate"/> class. </returns>
        public static Task<TElX509Certificate> GetSignerCertificateAsync(this TElOCSPResponse obj)
        {
            return Task.Run(() => obj.GetSignerCertificate());
        }

        /// <summary>
        ///  Used to determine whether a certificate was used for signing that OCSP response.
        /// </summary>        
        /// <param name="Certificate"> A certificate to test </param>        
        public static Task<bool> IsSignerCertificateAsync(this TElOCSPResponse obj, TElX509Certificate Certificate)
        {
            return Task.Run(() => obj.IsSignerCertificate(Certificate));
        }

        /// <summary>
        ///  Loads the OCSP response parameters from a memory area.
        /// </summary>        
        /// <param name="Buffer"> A memory area to load the parameters from. </param>        
        /// <param name="StartIndex"> Offset from which the loading is started. </param>        
        /// <param name="Size"> Size of the memory area passed. </param>        
        public static Task LoadAsync(this TElOCSPResponse obj, byte[] Buffer, int StartIndex, int Size)
        {
            // StartIndex and Size select the region of Buffer to parse. The array itself is shared
            // with the background call, so it must not change until the task finishes.
            return Task.Run(() => obj.Load(Buffer, StartIndex, Size));
        }

        /// <summary>
        ///  Saves the OCSP response parameters to a memory area.
        /// </summary>
        /// <param name="Buffer"> A memory area to save the parameters to. </param>        
        /// <param name="StartIndex"> Position from which the saving will be started. </param>        
        /// <param name="Size"> Will receive the size of the response when saved. </param>        
        /// <returns> True if parameters are successfully saved. False otherwise. </returns>
        public static Task<bool> SaveAsync(this TElOCSPResponse obj, ByRefParam<byte[]> Buffer, int StartIndex, ByRefParam<int> Size)
        {
            // Buffer and Size are written back through m_Value only once Save returns. Read them
            // after awaiting, and don't reuse the same ByRefParam objects in a parallel call.
            return Task.Run(() => obj.Save(ref Buffer.m_Value, StartIndex, ref Size.m_Value));
        }

        /// <summary>
        ///  Saves the OCSP response parameters to a memory area.
        /// </summary>
        /// <param name="Buffer"> A memory area to save the parameters to. </param>        
        /// <param name="StartIndex"> Position from which the saving will be started. </param>        
        /// <param name="Size"> Will receive the size of the response when saved. </param>        
        /// <returns> True if parameters are successfully saved. False otherwise. </returns>
        public static Task<bool> SaveBasicAsync(this TElOCSPResponse obj, ByRefParam<byte[]> Buffer, int StartIndex, ByRefParam<int> Size)
        {
            // This follows the same pattern as SaveAsync but calls SaveBasic; outputs appear in
            // m_Value only after completion.
            return Task.Run(() => obj.SaveBasic(ref Buffer.m_Value, StartIndex, ref Size.m_Value));
        }

        /// <summary>
        ///  Saves the OCSP response parameters to a memory area.
        /// </summary>
        /// <param name="Buffer"> A memory area to save the parameters to. </param>        
        /// <param name="StartIndex"> Position from which the saving will be started. </param>        
        /// <param name="Size"> Will receive the size of the response when saved. </param>        
        /// <returns> True if parameters are successfully saved. False otherwise. </returns>
        public static Task<bool> SaveFullAsync(this TElOCSPResponse obj, ByRefParam<byte[]> Buffer, int StartIndex, ByRefParam<int> Size)
        {
            // This follows the same pattern as SaveAsync but calls SaveFull; outputs appear in
            // m_Value only after completion.
            return Task.Run(() => obj.SaveFull(ref Buffer.m_Value, StartIndex, ref Size.m_Value));
        }

        /// <summary>
        ///  Validates the current response against the current CA certificates.
        /// </summary>
        /// <returns> The validity of the response as defined by the TSBCMSSignatureValidity type. If the validation can not be carried out, an svUnknown constant is returned. </returns>
        public static Task<TSBCMSSignatureValidity> ValidateAsync(this TElOCSPResponse obj)
        {
            // Validate uses the CA certificates already held by obj; the overload below takes one
            // explicitly.
            return Task.Run(() => obj.Validate());
        }

        /// <summary>
        ///  Performs the OCSP response validation.
        /// </summary>
        /// <param name="CACertificate"> Issuer(s) certificate. </param>        
        /// <returns> The validity of the response as defined by the TSBCMSSignatureValidity type. If the validation can not be carried out, an svUnknown constant is returned. </returns>
        public static Task<TSBCMSSignatureValidity> ValidateAsync(this TElOCSPResponse obj, TElX509Certificate CACertificate)
        {
            // CACertificate is shared with the background call, so don't change it until the task
            // completes.
            return Task.Run(() => obj.Validate(CACertificate));
        }
    }
}
