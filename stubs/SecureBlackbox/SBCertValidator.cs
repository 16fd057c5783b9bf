// Stand-in for EldoS SecureBlackbox (SBCertValidator: certificate validation and its cache), which no package
// registry serves. Plain: a certificate is valid at the moment when a trusted storage holds it or its issuer,
// blocked certificates are invalid, and each result is kept in a process-wide cache.
using System;
using System.Collections.Generic;
using System.Linq;
using SBCRLStorage;
using SBCustomCertStorage;
using SBOCSPClient;
using SBWinCertStorage;
using SBX509;

namespace SBCertValidator
{
    public enum TSBHostRole
    {
        hrServer,
        hrClient,
        hrBoth
    }

    public class TElCacheCertStorage : TElCustomCertStorage
    {
        internal readonly List<DateTime> FMoments = new List<DateTime>();
        internal readonly List<TSBCertificateValidity> FValidities = new List<TSBCertificateValidity>();

        public void Add(TElX509Certificate X509Certificate, DateTime ValidityMoment, TSBCertificateValidity Validity, int Reason, TElX509CertificateValidator Validator)
        {
            Add(X509Certificate, false);
            FMoments.Add(ValidityMoment);
            FValidities.Add(Validity);
        }

        public void BeginWrite() => BeginRead();

        public void EndWrite() => EndRead();

        internal void RemoveRecord(int index)
        {
            Remove(index);
            FMoments.RemoveAt(index);
            FValidities.RemoveAt(index);
        }
    }

    public class TElX509CertificateValidator
    {
        internal static readonly TElCacheCertStorage FCache = new TElCacheCertStorage();
        private readonly List<TElCustomCertStorage> FTrusted = new List<TElCustomCertStorage>();
        private readonly List<TElCustomCertStorage> FKnown = new List<TElCustomCertStorage>();
        private readonly List<TElCustomCertStorage> FBlocked = new List<TElCustomCertStorage>();
        private readonly List<TElCustomCRLStorage> FKnownCRLs = new List<TElCustomCRLStorage>();
        private readonly List<TElOCSPResponse> FKnownOCSPResponses = new List<TElOCSPResponse>();

        private TSBCertificateValidity Check(TElX509Certificate Certificate, TElCustomCertStorage AdditionalCertificates, DateTime ValidityMoment)
        {
            // Known CRLs and OCSP responses are stored but never consulted, so a revoked
            // certificate is not reported as revoked, unlike SecureBlackbox, which uses them to
            // check revocation.
            if (!Certificate.IsValidAt(ValidityMoment) || FBlocked.Any(s => s.IsPresent(Certificate)))
            {
                return TSBCertificateValidity.cvInvalid;
            }

            if (FTrusted.Any(s => s.IsPresent(Certificate) || s.GetIssuerCertificate(Certificate) >= 0))
            {
                return TSBCertificateValidity.cvOk;
            }

            if (Certificate.IsIssuedBy(Certificate))
            {
                return TSBCertificateValidity.cvSelfSigned;
            }

            var known = FKnown.Concat(new[] { AdditionalCertificates }.Where(s => s != null));
            return known.Any(s => s.GetIssuerCertificate(Certificate) >= 0) ? TSBCertificateValidity.cvChainUnvalidated : TSBCertificateValidity.cvInvalid;
        }

        public void AddBlockedCertificates(TElCustomCertStorage Storage) => FBlocked.Add(Storage);

        public void AddKnownCRLs(TElCustomCRLStorage Storage) => FKnownCRLs.Add(Storage);

        public void AddKnownCertificates(TElCustomCertStorage Storage) => FKnown.Add(Storage);

        public void AddKnownOCSPResponses(TElOCSPResponse Response) => FKnownOCSPResponses.Add(Response);

        public void AddTrustedCertificates(TElCustomCertStorage Storage) => FTrusted.Add(Storage);

        public void ClearBlockedCertificates() => FBlocked.Clear();

        public void ClearKnownCRLs() => FKnownCRLs.Clear();

        public void ClearKnownCertificates() => FKnown.Clear();

        public void ClearKnownOCSPResponses() => FKnownOCSPResponses.Clear();

        // Removes the cached results older than CacheValidityTime seconds at ClearMoment
        public static void ClearOutdatedCacheRecords(DateTime ClearMoment, int CacheValidityTime)
        {
            for (var i = FCache.FMoments.Count - 1; i >= 0; i--)
            {
                if (FCache.FMoments[i].AddSeconds(CacheValidityTime) < ClearMoment)
                {
                    FCache.RemoveRecord(i);
                }
            }
        }

        public void ClearTrustedCertificates() => FTrusted.Clear();

        public void InitializeWinStorages() => FTrusted.Add(new TElWinCertStorage());

        public static void ResetCertificateCache()
        {
            while (FCache.FMoments.Count > 0)
            {
                FCache.RemoveRecord(0);
            }
        }

        public void Validate(TElX509Certificate Certificate, ref TSBCertificateValidity Validity, ref int Reason) => Validate(Certificate, null, true, DateTime.Now, ref Validity, ref Reason);

        public void Validate(TElX509Certificate Certificate, TElCustomCertStorage AdditionalCertificates, bool CompleteChainValidation, DateTime ValidityMoment, ref TSBCertificateValidity Validity, ref int Reason)
        {
            // CompleteChainValidation is ignored and Reason is always 0 in this stub, whereas
            // SecureBlackbox reports why validation failed through Reason.
            Validity = Check(Certificate, AdditionalCertificates, ValidityMoment);
            Reason = 0;
            FCache.Add(Certificate, ValidityMoment, Validity, Reason, this);
        }

        public void ValidateForSMIME(TElX509Certificate Certificate, string EMailAddress, TElCustomCertStorage AdditionalCertificates, bool CompleteChainValidation, DateTime ValidityMoment, ref TSBCertificateValidity Validity, ref int Reason) => Validate(Certificate, AdditionalCertificates, CompleteChainValidation, ValidityMoment, ref Validity, ref Reason);

        /// <summary>
        /// DomainName, IPAddress and HostRole are ignored, so a certificate issued for another host
        /// still validates; SecureBlackbox checks them against the certificate.
        /// </summary>
        public void ValidateForSSL(TElX509Certificate Certificate, string DomainName, string IPAddress, TSBHostRole HostRole, TElCustomCertStorage AdditionalCertificates, bool CompleteChainValidation, DateTime ValidityMoment, ref TSBCertificateValidity Validity, ref int Reason) => Validate(Certificate, AdditionalCertificates, CompleteChainValidation, ValidityMoment, ref Validity, ref Reason);

        public void ValidateForSSL(TElX509Certificate Certificate, string DomainName, string IPAddress, TSBHostRole HostRole, TElCustomCertStorage AdditionalCertificates, bool CompleteChainValidation, DateTime ValidityMoment, bool InternalValidation, ref TSBCertificateValidity Validity, ref int Reason) => Validate(Certificate, AdditionalCertificates, CompleteChainValidation, ValidityMoment, ref Validity, ref Reason);

        public void ValidateForTimestamping(TElX509Certificate Certificate, TElCustomCertStorage AdditionalCertificates, bool CompleteChainValidation, DateTime ValidityMoment, ref TSBCertificateValidity Validity, ref int Reason) => Validate(Certificate, AdditionalCertificates, CompleteChainValidation, ValidityMoment, ref Validity, ref Reason);
    }
}
