using System;
using System.Threading.Tasks;
using System.IO;
using SBX509;
using SBTypes;

namespace SBAttrCert.Async {

/// <summary>
/// Represents an Attribute Certificate.
/// </summary>
public static class TElAttributeCertificate_AsyncExtensions
{
    /// <summary>
    /// Loads the attribute certificate from a local file.
    /// </summary>
    /// <param name="Filename">The path to a file to load the certificate from.</param>
    /// <exception cref="System.IO.IOException">
    ///   Thrown in case of file access error.
    /// </exception>
    public static Task LoadFromFileAsync(this TElAttributeCertificate obj, string Filename)
    {
        // The load runs on a thread-pool thread, so an IOException is not thrown here. It is
        // stored in the returned task and rethrown when the task is awaited.
        return Task.Run(() => obj.LoadFromFile(Filename));
    }

    /// <summary>
    /// Loads the attribute certificate from a stream.
    /// </summary>
    /// <param name="Strm">The stream to load the attribute certificate from.</param>
    /// <exception cref="System.IO.IOException">
    ///   Thrown in case of data access error.
    /// </exception>
    public static Task LoadFromStreamAsync(this TElAttributeCertificate obj, Stream Strm)
    {
        // Strm is read on another thread, so the caller must not use or dispose it until the task
        // completes.
        return Task.Run(() => obj.LoadFromStream(Strm));
    }

    /// <summary>
    /// Validates the attribute certificate.
    /// </summary>
    /// <param name="IssuerCert">The public key certificate which has alegedly issued the attribute certificate.</param>
    /// <returns>
    ///   True if the signature is valid. False otherwise.
    /// </returns>
    public static Task<bool> ValidateAsync(this TElAttributeCertificate obj, TElX509Certificate IssuerCert)
    {
        return Task.Run(() => obj.Validate(IssuerCert));
    }
}

}
