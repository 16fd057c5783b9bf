using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;


namespace SBCRL.Async
{
    /// <summary>
    /// Asynchronous extensions for X.509 revocation lists.
    /// </summary>
    public static class TElCertificateRevocationList_AsyncExtensions
    {
        /// <summary>
        /// Adds a revoked certificate to the CRL object.
        /// </summary>
        /// <param name="obj">CRL object.</param>
        /// <param name="SerialNumber">Serial number of the revoked certificate to be added.</param>
        /// <returns>The index of the newly revoked certificate</returns>
        public static Task<int> AddAsync(this TElCertificateRevocationList obj, byte[] SerialNumber)
        {
            // Runs the synchronous Add on a thread-pool thread. The array is captured by
            // reference, so changes made to it before the task starts are seen by Add.
            return Task.Run<int>(() => obj.Add(SerialNumber));
        }

        /// <summary>
        /// Adds a revoked certificate by its serial number to the CRL object.
        /// </summary>
        /// <param name="obj">CRL object.</param>
        /// <param name="Certificate">Certificate to add</param>
        /// <returns>The index of the newly revoked certificate</returns>
        public static Task<int> AddAsync(this TElCertificateRevocationList obj, SBX509.TElX509Certificate Certificate)
        {
            return Task.Run<int>(() => obj.Add(Certificate));
        }

        /// <summary>
        /// Copies publicly accessible properties from the Source object.
        /// </summary>
        /// <param name="obj">CRL object.</param>
        /// <param name="Source">Object to assign values from.</param>
        public static Task AssignAsync(this TElCertificateRevocationList obj, TElAbstractCRL Source)
        {
            return Task.Run(() => obj.Assign(Source));
        }

        /// <summary>
        /// Removes all entries from the CRL.
        /// </summary>
        /// <param name="obj">CRL object.</param>
        public static Task ClearAsync(this TElCertificateRevocationList obj)
        {
            // None of these wrappers accepts a cancellation token. Once started, the underlying
            // call runs to completion, and any exception it throws faults the returned task
            // instead of being raised here.
            return Task.Run(() => obj.Clear());
        }

        /// <summary>
        /// Clones the CRL object entirely.
        /// </summary>
        /// <param name="obj">CRL object.</param>
        /// <returns>The newly create CRL object clone.</returns>
        public static Task<TElAbstractCRL> CloneAsync(this TElCertificateRevocationList obj)
        {
            return Task.Run<TElAbstractCRL>(() => obj.Clone());
        }

        /// <summary>
        /// Tries to detect the format of the CRL data.
        /// </summary>
        /// <param name="obj">CRL object.</param>
        /// <param name="Buffer">Byte array containing the data.</param>
        /// <returns>One of the TSBCryptoFileFormat constants.</returns>
        public static Task<int> DetectCRLFileFormatAsync(this TElCertificateRevocationList obj, byte[] Buffer)
        {
            // obj is never used. Format detection is a static call that needs only Buffer, so obj
            // only lets the call be written as an extension method.
            return Task.Run<int>(() => TElCertificateRevocationList.DetectCRLFileFormat(Buffer));
        }

        /// <summary>
        /// Tries to detect the format of the CRL data.
        /// </summary>
        /// <param name="obj">CRL object.</param>
        /// <param name="Stream">Stream containing the data.</param>
        /// <returns>One of the TSBCryptoFileFormat constants.</returns>
        public static Task<int> DetectCRLFileFormatAsync(this TElCertificateRevocationList obj, Stream Stream)
        {
            // The stream is read on a pool thread after this method returns. The caller must not
            // read, seek or dispose it until the task completes.
            return Task.Run<int>(() => TElCertificateRevocationList.DetectCRLFileFormat(Stream));
        }

        /// <summary>
        /// Tries to detect the format of the CRL data.
        /// </summary>
        /// <param name="obj">CRL object.</param>
        /// <param name="FileName">File containing the data.</param>
        /// <returns>One of the TSBCryptoFileFormat constants.</returns>
        public static Task<int> DetectCRLFileFormatAsync(this TElCertificateRevocationList obj, string FileName)
        {
            // This is the same static detection as above, with obj again unused. Errors from the
            // call appear when the task is awaited, not at this call.
            return Task.Run<int>(() => TElCertificateRevocationList.DetectCRLFileFormat(FileName));
        }

        /// <summary>
        /// Returns the revocation item for the certificate.
        /// </summary>
        /// <param name="obj">CRL object.</param>
        /// <param name="Certificate">Certificate to look up.</param>
        /// <returns>The revocation item found.</returns>
        public static Task<TElRevocationItem> GetCertItemAsync(this TElCertificateRevocationList obj, SBX509.TElX509Certificate Certificate)
        {
            return Task.Run<TElRevocationItem>(() => obj.GetCertItem(Certificate));
        }

        /// <summary>
        /// Index is applied to the list's state when the task runs, not when this method is called.
        /// No locking is added, so a concurrent Add, Remove or Clear on obj is not serialized
        /// against it.
        /// </summary>
        public static Task<TElRevocationItem> GetItemsAsync(this TElCertificateRevocationList obj, int Index)
        {
            return Task.Run<TElRevocationItem>(() => obj.GetItems(Index));
        }

        public static Task<DateTime> GetRevocationDatesAsync(this TElCertificateRevocationList obj, int Index)
        {
            return Task.Run<DateTime>(() => obj.GetRevocationDates(Index));
        }

        public static Task<byte[]> GetSerialNumbersAsync(this TElCertificateRevocationList obj, int Index)
        {
            return Task.Run<byte[]>(() => obj.GetSerialNumbers(Index));
        }

        public static Task<int> IndexOfAsync(this TElCertificateRevocationList obj, SBX509.TElX509Certificate Certificate)
        {
            return Task.Run<int>(() => obj.IndexOf(Certificate));
        }

        public static Task<bool> IsPresentAsync(this TElCertificateRevocationList obj, SBX509.TElX509Certificate Certificate)
        {
            return Task.Run<bool>(() => obj.IsPresent(Certificate));
        }

        public static Task<int> LoadFromBufferAsync(this TElCertificateRevocationList obj, byte[] Buffer, int StartIndex, int Size)
        {
            // StartIndex and Size are passed through unchecked. Any exception they cause in
            // LoadFromBuffer faults the task.
            return Task.Run<int>(() => obj.LoadFromBuffer(Buffer, StartIndex, Size));
        }

        public static Task<int> LoadFromStreamAsync(this TElCertificateRevocationList obj, System.IO.Stream Stream, int Count)
        {
            // Count is passed through unchanged. The stream belongs to the pool thread until the
            // task completes, as with DetectCRLFileFormatAsync.
            return Task.Run<int>(() => obj.LoadFromStream(Stream, Count));
        }

        public static Task<bool> RemoveAsync(this TElCertificateRevocationList obj, SBX509.TElX509Certificate Certificate)
        {
            return Task.Run<bool>(() => obj.Remove(Certificate));
        }

        /// <summary>
        /// An int argument selects this overload. A certificate, or a null literal, selects the one
        /// above.
        /// </summary>
        public static Task<bool> RemoveAsync(this TElCertificateRevocationList obj, int Index)
        {
            return Task.Run<bool>(() => obj.Remove(Index));
        }
    }

    /// <summary>
    /// Asynchronous extensions for the factory used by CRL storage to create CRL objects
    /// </summary>
    public static class TElCRLObjectFactory_AsyncExtensions
    {
        /// <summary>
        /// Creates a CRL object which is not intented be used with X.509 certificates.
        /// </summary>
        /// <param name="obj">Factory to use.</param>
        /// <returns>CRL object created.</returns>
        public static Task<TElAbstractCRL> CreateDefaultCRLObjectAsync(this TElCRLObjectFactory obj)
        {
            return Task.Run<TElAbstractCRL>(() => obj.CreateDefaultCRLObject());
        }

        public static Task<TElRawCRL> CreateRawCRLObjectAsync(this TElCRLObjectFactory obj)
        {
            return Task.Run<TElRawCRL>(() => obj.CreateRawCRLObject());
        }

        public static Task<TElCertificateRevocationList> CreateStandardCRLObjectAsync(this TElCRLObjectFactory obj)
        {
            return Task.Run<TElCertificateRevocationList>(() => obj.CreateStandardCRLObject());
        }
    }
}
