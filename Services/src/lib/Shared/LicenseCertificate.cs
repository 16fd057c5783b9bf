/*
 * Embeds a certificate as a Base64 string and exposes it as an X509Certificate2. Licence files are
 * checked against it by the licence validator and by the licence form, which both pass it to
 * LicenseValidator.IsValid along with the product name.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace ZalmeVel.Dss.Desktop.Sbr.Shared
{
    public static class LicenseCertificate
    {
        // Public part only: the private key of this certificate was never kept
        private const string CertificateBase64 =
            "MIIDVTCCAj2gAwIBAgIUZdID4ZsbbTpOytgimOAHRAFWl+swDQYJKoZIhvcNAQELBQAwOjElMCMGA1UEAwwcWmFsbWVWZWwgWW91" +
            "U2lnbiBTYnIgTGljZW5zZTERMA8GA1UECgwIWmFsbWVWZWwwHhcNMjYxMjEwMTkxOTQ2WhcNNDYxMjA1MTkxOTQ2WjA6MSUwIwYD" +
            "VQQDDBxaYWxtZVZlbCBZb3VTaWduIFNiciBMaWNlbnNlMREwDwYDVQQKDAhaYWxtZVZlbDCCASIwDQYJKoZIhvcNAQEBBQADggEP" +
            "ADCCAQoCggEBAMRTNDaPCEluYLDjf3g2/k0tLE+lQ2IRUETaVBmVkCQudM0Hr+eXP5NrCrqtNiGVi5mG9pFJYFyWKDKakrUcaCZW" +
            "MAb8ug0hxJs6al3crbMQussFTdsUz9WJHndIYmLzXDSUsi4PcD3q1eBETAx+BHbN9woivQ5nBmUrCxOk3YVA1n88ZV/+ieWI+Uoq" +
            "Ba2hhl5hhFQRa4s3uSmm9wJGMDrqmcExzuIQRYEgfKf709HIQniiDHruRavkvCPwLrHz6toa/xTGqJEJqQCHrWJeS6T5cfLF3VVQ" +
            "KFuTPyDezdiyU8DKtJD03NWx/Ug8OonUtBNT99fGRqGENIP+Jn7s8g8CAwEAAaNTMFEwHQYDVR0OBBYEFKS7JnkWuHCHjZFbHiAC" +
            "TPk9KniOMB8GA1UdIwQYMBaAFKS7JnkWuHCHjZFbHiACTPk9KniOMA8GA1UdEwEB/wQFMAMBAf8wDQYJKoZIhvcNAQELBQADggEB" +
            "AFWkHIuiDL8Um/kvk8l77j/8quz/DzJllmYJQq7HWKbjHG+NkbRz3JSZsQ3eJ7xdKnZzyQzG8rw21hSBTl2kyHr11izsdJKE6YdZ" +
            "QRJLfhePvMuN6UdUVfDPtbP3QaxU9W2ziJxBu5CjTfIM8aBvz2OoTFG0MUhIvcO4TVx9mYPupx21Z7q/CV+p++betwCi+4WF49Ln" +
            "l7DylgTYDzlfsFLohZ6eGT9LFe2Vlh+VldlpQFUflY7R49fsaB4/q5iRbqsbeTvvB88JRh1mbM0Z4NQQbWe4VJrRFryCFl8YrqPW" +
            "FNOtsZnt8nTbhksLTfDKHTUTyFGWiI7ZdGWOxq/Loss=";

        /// <summary>
        /// Each read decodes the string and builds a new instance, so every caller gets its own
        /// object and pays the decoding cost per access.
        /// </summary>
        public static X509Certificate2 Certificate => new X509Certificate2(Convert.FromBase64String(CertificateBase64));
    }
}
