using System.Threading.Tasks;
using System;
using SBCRLCommon;
using SBCertValidatorBase;
using SBConstants;
using SBCryptoProv;
using SBCustomCertStorage;
using SBCRLStorage;
using SBOCSPCommon;
using SBOCSPClient;
using SBHashFunction;
using SBRSA;
using SBX509;
using SBX509Ext;
using SBPKCS10;
using SBCMS;
using SBX520Attributes;
using SBSSLConstants;
using SBTypes;
using SBAttrCert;
using SBAltNameValidator;

namespace SBCertValidator.Async {

/// <summary>
/// Implements cache storage to increase certificate validation performance.
/// </summary>
public static class TElCacheCertStorage_AsyncExtensions
{
    /// <summary>
    /// Adds a certificate validation record to the cache.
    /// </summary>
    public static Task AddAsync(this TElCacheCertStorage obj, TElX509Certificate X509Certificate, DateTime ValidityMoment, TSBCertificateValidity Validity, int Reason, TElX509CertificateValidator Validator)
    {
        // Each wrapper schedules its own pool task, so an Add started without awaiting
        // BeginWriteAsync may run before it. Await each step to keep Begin, Add and End in order.
        return Task.Run(() => obj.Add(X509Certificate, ValidityMoment, Validity, Reason, Validator));
    }

    /// <summary>
    /// Begins DB write operation.
    /// </summary>
    public static Task BeginWriteAsync(this TElCacheCertStorage obj)
    {
        // Task.Run gives no thread affinity, so BeginWrite and the matching EndWrite may run on
        // different pool threads.
        return Task.Run(() => obj.BeginWrite());
    }

    /// <summary>
    /// Completes DB write operation.
    /// </summary>
    public static Task EndWriteAsync(this TElCacheCertStorage obj)
    {
        // Await all Add calls first, because an EndWrite queued alongside them has no ordering
        // guarantee against them.
        return Task.Run(() => obj.EndWrite());
    }
}

/// <summary>
/// This object handles X.509 X509Certificate validation.
/// </summary>
public static class TElX509CertificateValidator_AsyncExtensions
{
    /// <summary>
    /// Adds blocked certificates from the storage to the list of certificates that will be accepted by <see cref="Validate(SBX509.TElX509Certificate,ref SBX509.TSBCertificateValidity,ref System.Int32)">Validate</see> method.
    /// </summary>
    /// <param name="Storage">The storage object to add certificates from.</param>
    /// <Remarks>
    /// Adding a storage after the first validation method has been called will not update the cache.
    /// </Remarks>
    public static Task AddBlockedCertificatesAsync(this TElX509CertificateValidator obj, TElCustomCertStorage Storage)
    {
        // Await this before any validation call. Per the remark above, storages added after the
        // first validation leave the cache unchanged, and unawaited tasks may run in any order.
        return Task.Run(() => obj.AddBlockedCertificates(Storage));
    }

    /// <summary>
    /// Adds trusted certificates from the storage to the list of certificates for which no validation will be performed.
    /// </summary>
    /// <param name="Storage">The storage object to add certificates from.</param>
    /// <Remarks>
    /// Adding a storage after the first validation method has been called will not update the cache.
    /// </Remarks>
    public static Task AddKnownCertificatesAsync(this TElX509CertificateValidator obj, TElCustomCertStorage Storage)
    {
        // The same ordering rule applies: await this before the first validation so the cache sees
        // the storage.
        return Task.Run(() => obj.AddKnownCertificates(Storage));
    }

    /// <summary>
    /// Adds certificates revocation lists from the storage to the list of CRLs that will be used in CRL validation.
    /// </summary>
    /// <param name="Storage">The storage object to add CRLs from.</param>
    /// <Remarks>
    /// Adding a storage after the first validation method has been called will not update the cache.
    /// </Remarks>
    public static Task AddKnownCRLsAsync(this TElX509CertificateValidator obj, TElCustomCRLStorage Storage)
    {
        // Await this before the first validation, or the CRLs will not reach the cache, as noted
        // above.
        return Task.Run(() => obj.AddKnownCRLs(Storage));
    }

    /// <summary>
    /// Adds an OCSP response to the list of OCSP responses on which the validation (if allowed) will be performed.
    /// </summary>
    /// <param name="Response">OCSP Response to add.</param>
    public static Task AddKnownOCSPResponsesAsync(this TElX509CertificateValidator obj, TElOCSPResponse Response)
    {
        return Task.Run(() => obj.AddKnownOCSPResponses(Response));
    }

    /// <summary>
    /// Adds trusted certificates from the storage to the list of trusted keys that will with which CRLs will be validated.
    /// </summary>
    /// <param name="Storage">The storage object to add certificates from.</param>
    /// <Remarks>
    /// Adding a storage after the first validation method has been called will not update the cache.
    /// </Remarks>
    public static Task AddTrustedCertificatesAsync(this TElX509CertificateValidator obj, TElCustomCertStorage Storage)
    {
        // Await this before validating, for the same cache reason as the other Add wrappers.
        return Task.Run(() => obj.AddTrustedCertificates(Storage));
    }

    /// <summary>
    /// Removes all blocked certificates.
    /// </summary>
    public static Task ClearBlockedCertificatesAsync(this TElX509CertificateValidator obj)
    {
        // Clear and Add calls on one validator are separate tasks, so await one before starting
        // the other or they may interleave.
        return Task.Run(() => obj.ClearBlockedCertificates());
    }

    /// <summary>
    /// Removes all trusted certificates.
    /// </summary>
    public static Task ClearKnownCertificatesAsync(this TElX509CertificateValidator obj)
    {
        return Task.Run(() => obj.ClearKnownCertificates());
    }

    /// <summary>
    /// Removes all certificates revocation lists.
    /// </summary>
    public static Task ClearKnownCRLsAsync(this TElX509CertificateValidator obj)
    {
        return Task.Run(() => obj.ClearKnownCRLs());
    }

    /// <summary>
    /// Removes all known OCSP responses.
    /// </summary>
    public static Task ClearKnownOCSPResponsesAsync(this TElX509CertificateValidator obj)
    {
        return Task.Run(() => obj.ClearKnownOCSPResponses());
    }

    /// <summary>
    /// Clears the outdated cached validation records.
    /// </summary>
    /// <param name="ClearMoment">The moment in the past for which records will be deleted.</param>
    /// <param name="CacheValidityTime">The time to consider a record obselette, in seconds.</param>
    public static Task ClearOutdatedCacheRecordsAsync(this TElX509CertificateValidator obj, DateTime ClearMoment, int CacheValidityTime)
    {
        // ClearOutdatedCacheRecords is static and receives nothing from obj, so which validator
        // the extension is called on does not change what is cleared.
        return Task.Run(() => TElX509CertificateValidator.ClearOutdatedCacheRecords(ClearMoment, CacheValidityTime));
    }

    /// <summary>
    /// Removes all trusted certificates.
    /// </summary>
    public static Task ClearTrustedCertificatesAsync(this TElX509CertificateValidator obj)
    {
        return Task.Run(() => obj.ClearTrustedCertificates());
    }

    /// <summary>
    /// Removes the kernel storages and substitutes them with user storage copies.
    /// </summary>
    public static Task InitializeWinStoragesAsync(this TElX509CertificateValidator obj)
    {
        // This runs on a pool thread like the rest. Await it before validating so the substituted
        // storages are in place.
        return Task.Run(() => obj.InitializeWinStorages());
    }

    /// <summary>
    /// Clears the cached certificate validation info.
    /// </summary>
    /// <Remarks>
    /// The component caches the information on intermediate and last certificates to speed up the future validation when the same certificate and/or CRL are used. You can use <see cref="ResetCertificateCache()">ResetCertificateCache</see> method to remove this information.
    /// </Remarks>
    public static Task ResetCertificateCacheAsync(this TElX509CertificateValidator obj)
    {
        // This is also a static call. obj is not passed, so the reset does not depend on which
        // validator instance it is invoked on.
        return Task.Run(() => TElX509CertificateValidator.ResetCertificateCache());
    }

    /// <summary>
    /// Validates a certificate.
    /// </summary>
    /// <param name="Certificate">The certificate to validate.</param>
    /// <param name="Validity">Validity of the certificate.</param>
    /// <param name="Reason">The reason of invalidity if the certificate does not validate (see revocation reason codes).</param>
    public static Task ValidateAsync(this TElX509CertificateValidator obj, TElX509Certificate Certificate, ByRefParam<TSBCertificateValidity> Validity, ByRefParam<int> Reason)
    {
        // A lambda cannot capture ref parameters, so the outputs travel through ByRefParam
        // holders. Validate writes into their m_Value fields, which hold final values only after
        // the task completes. A null holder faults the task with NullReferenceException.
        return Task.Run(() => obj.Validate(Certificate, ref Validity.m_Value, ref Reason.m_Value));
    }

    /// <summary>
    /// Validates a certificate.
    /// </summary>
    /// <param name="Certificate">The certificate to validate.</param>
    /// <param name="AdditionalCertificates">The certificate storage for additional certificates.</param>
    /// <param name="CompleteChainValidation">Whether all certificates chain should be validated.</param>
    /// <param name="ValidityMoment">Specify a moment in time to check the certificate validity with respect to. Use Now for immediate validation.</param>
    /// <param name="Validity">The validity of the certificate.</param>
    /// <param name="Reason">The reason of invalidity if the certificate does not validate (see revocation reason codes).</param>
    public static Task ValidateAsync(this TElX509CertificateValidator obj, TElX509Certificate Certificate, TElCustomCertStorage AdditionalCertificates, bool CompleteChainValidation, DateTime ValidityMoment, ByRefParam<TSBCertificateValidity> Validity, ByRefParam<int> Reason)
    {
        // This uses the same holder scheme. Read Validity.m_Value and Reason.m_Value only after
        // awaiting, and do not share one holder between concurrent calls.
        return Task.Run(() => obj.Validate(Certificate, AdditionalCertificates, CompleteChainValidation, ValidityMoment, ref Validity.m_Value, ref Reason.m_Value));
    }

    /// <summary>
    /// Validates the certificate for using with S/MIME protocol.
    /// </summary>
    /// <param name="Certificate">The certificate to validate.</param>
    /// <param name="EMailAddress">The email address the certificate should allegedly contain.</param>
    /// <param name="AdditionalCertificates">The certificate storage for additional certificates.</param>
    /// <param name="CompleteChainValidation">Whether all certificates chain should be validated.</param>
    /// <param name="ValidityMoment">Specify a moment in time to check the certificate validity with respect to. Use Now for immediate validation.</param>
    /// <param name="Validity">The validity of the certificate.</param>
    /// <param name="Reason">The reason of invalidity if the certificate does not validate (see revocation reason codes).</param>
    public static Task ValidateForSMIMEAsync(this TElX509CertificateValidator obj, TElX509Certificate Certificate, string EMailAddress, TElCustomCertStorage AdditionalCertificates, bool CompleteChainValidation, DateTime ValidityMoment, ByRefParam<TSBCertificateValidity> Validity, ByRefParam<int> Reason)
    {
        // Outputs arrive in the holders as for ValidateAsync, and EMailAddress is passed through
        // unchanged.
        return Task.Run(() => obj.ValidateForSMIME(Certificate, EMailAddress, AdditionalCertificates, CompleteChainValidation, ValidityMoment, ref Validity.m_Value, ref Reason.m_Value));
    }

    /// <summary>
    /// Validates the certificate for using with SSL/TLS protocol.
    /// </summary>
    /// <param name="Certificate">The certificate to validate.</param>
    /// <param name="DomainName">The domain the certificate is used for. Leave blank to validate certificate for any domain name.</param>
    /// <param name="IPAddress">Optional IP Address.</param>
    /// <param name="HostRole">The role of the host (SSL/TLS client or Server).</param>
    /// <param name="AdditionalCertificates">The certificate storage for additional certificates.</param>
    /// <param name="CompleteChainValidation">Whether all certificates chain should be validated.</param>
    /// <param name="ValidityMoment">Specify a moment in time to check the certificate validity with respect to. Use Now for immediate validation.</param>
    /// <param name="InternalValidation">A boolean flag which indicates if only internal validation is requested.</param>
    /// <param name="Validity">The validity of the certificate.</param>
    /// <param name="Reason">The reason of invalidity if the certificate does not validate (see revocation reason codes).</param>
    public static Task ValidateForSSLAsync(this TElX509CertificateValidator obj, TElX509Certificate Certificate, string DomainName, string IPAddress, TSBHostRole HostRole, TElCustomCertStorage AdditionalCertificates, bool CompleteChainValidation, DateTime ValidityMoment, bool InternalValidation, ByRefParam<TSBCertificateValidity> Validity, ByRefParam<int> Reason)
    {
        // This overload forwards InternalValidation. The overload below omits it and leaves that
        // choice to the synchronous ValidateForSSL overload it calls.
        return Task.Run(() => obj.ValidateForSSL(Certificate, DomainName, IPAddress, HostRole, AdditionalCertificates, CompleteChainValidation, ValidityMoment, InternalValidation, ref Validity.m_Value, ref Reason.m_Value));
    }

    /// <summary>
    /// Validates the certificate for using with SSL/TLS protocol.
    /// </summary>
    /// <param name="Certificate">The certificate to validate.</param>
    /// <param name="DomainName">The domain the certificate is used for. Leave blank to validate certificate for any domain name.</param>
    /// <param name="IPAddress">Optional IP Address.</param>
    /// <param name="HostRole">The role of the host (SSL/TLS client or Server).</param>
    /// <param name="AdditionalCertificates">The certificate storage for additional certificates.</param>
    /// <param name="CompleteChainValidation">Whether all certificates chain should be validated.</param>
    /// <param name="ValidityMoment">Specify a moment in time to check the certificate validity with respect to. Use Now for immediate validation.</param>
    /// <param name="Validity">The validity of the certificate.</param>
    /// <param name="Reason">The reason of invalidity if the certificate does not validate (see revocation reason codes).</param>
    public static Task ValidateForSSLAsync(this TElX509CertificateValidator obj, TElX509Certificate Certificate, string DomainName, string IPAddress, TSBHostRole HostRole, TElCustomCertStorage AdditionalCertificates, bool CompleteChainValidation, DateTime ValidityMoment, ByRefParam<TSBCertificateValidity> Validity, ByRefParam<int> Reason)
    {
        // This is the same call without InternalValidation. Results still come back only through
        // the holders once the task finishes.
        return Task.Run(() => obj.ValidateForSSL(Certificate, DomainName, IPAddress, HostRole, AdditionalCertificates, CompleteChainValidation, ValidityMoment, ref Validity.m_Value, ref Reason.m_Value));
    }

    /// <summary>
    /// Validates the certificate for using with timestamping.
    /// </summary>
    /// <param name="Certificate">The certificate to validate.</param>
    /// <param name="AdditionalCertificates">The certificate storage for additional certificates.</param>
    /// <param name="CompleteChainValidation">Whether all certificates chain should be validated.</param>
    /// <param name="ValidityMoment">Specify a moment in time to check the certificate validity with respect to. Use Now for immediate validation.</param>
    /// <param name="Validity">The validity of the certificate.</param>
    /// <param name="Reason">The reason of invalidity if the certificate does not validate (see revocation reason codes).</param>
    public static Task ValidateForTimestampingAsync(this TElX509CertificateValidator obj, TElX509Certificate Certificate, TElCustomCertStorage AdditionalCertificates, bool CompleteChainValidation, DateTime ValidityMoment, ByRefParam<TSBCertificateValidity> Validity, ByRefParam<int> Reason)
    {
        // Results come back through the holders and are complete only once the task is awaited.
        // Any exception from the validator surfaces there too.
        return Task.Run(() => obj.ValidateForTimestamping(Certificate, AdditionalCertificates, CompleteChainValidation, ValidityMoment, ref Validity.m_Value, ref Reason.m_Value));
    }
}

}
