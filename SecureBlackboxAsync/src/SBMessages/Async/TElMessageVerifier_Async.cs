using SBMessages;
using System.IO;
using SBPKCS7;
using SBASN1Tree;
using SBUtils;
using System.Threading.Tasks;
using SBX509;
using SBPKCS7Utils;
using SBTypes;
namespace SBMessages.Async 
{
	/// <summary>
	/// TElMessageVerifier class
	/// </summary>
	public static class TElMessageVerifier_AsyncExtensions
	{
		/// <summary>
		/// Extracts all the available certificate IDs from the provided message.
		/// </summary>
		/// <remarks>
		/// This method allows extracting all certificate IDs, whether they are provided with the message, or specified in the signer information, or used for countersignature.
		/// </remarks>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="Msg">Message to extract from</param>
		/// <param name="AuthData">True if the message is authenticated data, False otherwise</param>
		public static System.Threading.Tasks.Task ExtractCertificateIDsAsync(this TElMessageVerifier obj, TElPKCS7Message Msg, bool AuthData)
		{
			// The task carries no result, so any effect lands on obj or Msg. Await the task before
			// reading either.
			return Task.Run(() => obj.ExtractCertificateIDs(Msg, AuthData));
		}

		/// <summary>
		/// The method allows finding certificate by the signed data signer.
		/// </summary>
		/// <remarks>
		/// This method is called automatically, when the verifier needs the certificate for a signer and resolver search does not provide a result. It allows applications to use any non-common search strategies to find certificates.
		/// </remarks>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="Signer">Signer to find certificate for.</param>
		/// <returns>Non-null certificate if found.</returns>
		public static System.Threading.Tasks.Task<TElX509Certificate> FindSignerCertificateAsync(this TElMessageVerifier obj, TElPKCS7Signer Signer)
		{
			// The certificate arrives as the task result. Check it for null after awaiting,
			// because a missing certificate is not reported as a fault.
			return Task.Run(() => obj.FindSignerCertificate(Signer));
		}

		/// <summary>
		/// This method allows obtaining the certificate ids for the signer in the specified signature.
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="Index">The index of the signature.</param>
		/// <returns>TElPKCS7Issuer class containing the certificate ids for the signer.</returns>
		public static System.Threading.Tasks.Task<TElPKCS7Issuer> GetCertIDsAsync(this TElMessageVerifier obj, int Index)
		{
			// Index goes through unchecked. Any exception for a bad value is stored in the task
			// and rethrown on await.
			return Task.Run(() => obj.GetCertIDs(Index));
		}

		/// <summary>
		/// This method returns the list of authenticated attributes from the countersignature.
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="Index">Zero-base index of the signeture</param>
		/// <returns>List of attributes</returns>
		public static System.Threading.Tasks.Task<TElPKCS7Attributes> GetCountersignatureAttributesAsync(this TElMessageVerifier obj, int Index)
		{
			// Nothing orders this call against a verification still running on obj, so await that
			// verification first.
			return Task.Run(() => obj.GetCountersignatureAttributes(Index));
		}

		/// <summary>
		/// This method allows obtaining the certificate ids for the countersigning signer in the specified signature.
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="Index">The index of the signature.</param>
		/// <returns>TElPKCS7Issuer class containing the certificate ids for the signer.</returns>
		public static System.Threading.Tasks.Task<TElPKCS7Issuer> GetCountersignatureCertIDsAsync(this TElMessageVerifier obj, int Index)
		{
			return Task.Run(() => obj.GetCountersignatureCertIDs(Index));
		}

		/// <summary>
		/// Retrieves the verification result for countersignatures.
		/// </summary>
		/// <remarks>
		/// This method retrieves the verification result for countersignatures.
		/// </remarks>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="Index">Signer's index.</param>
		/// <returns>SB_CERT_VERIFY_OK if the verification was successful, SB_CERT_VERIFY_NOSIG_WRONG otherwise.</returns>
		public static System.Threading.Tasks.Task<int> GetCountersignatureVerificationResultsAsync(this TElMessageVerifier obj, int Index)
		{
			// Compare the result with SB_CERT_VERIFY_OK rather than treating the int as a success
			// flag.
			return Task.Run(() => obj.GetCountersignatureVerificationResults(Index));
		}

		/// <summary>
		/// Internal verification code.
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="Source">Source stream.</param>
		/// <param name="Signature">Source message stream</param>
		/// <param name="Output">Output stream.</param>
		/// <param name="SourceCount">Count of bytes to process from the souce stream.</param>
		/// <param name="SigCount">Count of bytes to process from the souce signature stream.</param>
		/// <returns>If non-zero, the verification operation has failed; possible reasons may vary. SB_CERT_VERIFY_NOSIGNERS specifies that there are no signers in the message.</returns>
		public static System.Threading.Tasks.Task<int> InternalVerifyAsync(this TElMessageVerifier obj, Stream Source, Stream Signature, Stream Output, long SourceCount, long SigCount)
		{
			// Source and Signature are read, and Output is written, all on a pool thread. Each
			// count applies from its own stream's current position. None of the three streams may
			// be touched until the task completes.
			return Task.Run(() => obj.InternalVerify(Source, Signature, Output, SourceCount, SigCount));
		}

		/// <summary>
		/// Determines whether the signature contained in the buffer is detached (NOTE: the method does not check the signature, it simply analyzes the structure).
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="Signature">The buffer that contains the message.</param>
		/// <returns>True if the signature is detached, False otherwise.</returns>
		public static System.Threading.Tasks.Task<bool> IsSignatureDetachedAsync(this TElMessageVerifier obj, byte[] Signature)
		{
			// The call goes to the static method, so obj is never read and may be null.
			return Task.Run(() => TElMessageVerifier.IsSignatureDetached(Signature));
		}

		/// <summary>
		/// Determines whether the signature contained in the buffer is detached (NOTE: the method does not check the signature, it simply analyzes the structure).
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="Signature">The stream that contains the message.</param>
		/// <param name="Count">Size of the message.</param>
		/// <returns>True if the signature is detached, False otherwise.</returns>
		public static System.Threading.Tasks.Task<bool> IsSignatureDetachedAsync(this TElMessageVerifier obj, Stream Signature, long Count)
		{
			// The static method is called and obj is ignored. Signature is read on a pool thread,
			// so leave the stream alone until the task completes.
			return Task.Run(() => TElMessageVerifier.IsSignatureDetached(Signature, Count));
		}

		/// <summary>
		/// Determines whether the signature contained in the buffer is detached (NOTE: the method does not check the signature, it simply analyzes the structure).
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="Signature">The buffer that contains the message.</param>
		/// <param name="StartIndex">Start index.</param>
		/// <param name="Size">Size of the message.</param>
		/// <returns>True if the signature is detached, False otherwise.</returns>
		public static System.Threading.Tasks.Task<bool> IsSignatureDetachedAsync(this TElMessageVerifier obj, byte[] Signature, int StartIndex, int Size)
		{
			// The static method is called and obj is ignored. StartIndex 10 and Size 200 examine
			// bytes 10 to 209.
			return Task.Run(() => TElMessageVerifier.IsSignatureDetached(Signature, StartIndex, Size));
		}

		/// <summary>
		/// Resets signature verification state.
		/// </summary>
		/// <remarks>
		/// Use this method to reset the component to perform a new signature verification operation.
		/// </remarks>
		/// <param name="obj">Object to which extension is added</param>
		public static System.Threading.Tasks.Task ResetAsync(this TElMessageVerifier obj)
		{
			// Reset also runs on a pool thread. Await it before starting the next verification, or
			// the two will run at once.
			return Task.Run(() => obj.Reset());
		}

		/// <summary>
		/// Verifies the signature and returns the message data.
		/// </summary>
		/// <remarks>
		/// If the signature is detached, use VerifyDetached method.
		/// </remarks>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="InBuffer">The buffer containing the signature to verify.</param>
		/// <param name="OutBuffer">The buffer that will receive the message content. Output buffer can point to the same memory area as InBuffer.</param>
		/// <param name="OutSize">The parameter will contain actual size of data put in OutBuffer when the operation completes. If the operation fails or InBuffer==OutBuffer, 0 is returned. If OutBuffer=nil, then the value returned is the size of required memory that should be allocated for the OutBuffer.</param>
		/// <returns>If non-zero, the verification operation has failed; the possible reasons may vary; if the resulting value is SB_ERROR_INSUFFICIENT_OUPUT_BUFFER, then OutBuffer parameter was nil, or OutSize parameter contains too small value to fit all the content in the output. In this case OutSizeParameter contains the required size. You should provide at least this much memory to OutBuffer.</returns>
		public static System.Threading.Tasks.Task<int> VerifyAsync(this TElMessageVerifier obj, byte[] InBuffer, ByRefParam<byte[]> OutBuffer, ByRefParam<int> OutSize)
		{
			// OutBuffer.m_Value may be replaced by the callee. Read the result from it, and the
			// size from OutSize.m_Value, only after awaiting.
			return Task.Run(() => obj.Verify(InBuffer, ref OutBuffer.m_Value, ref OutSize.m_Value));
		}

		/// <summary>
		/// Verifies the signature and returns the message data.
		/// </summary>
		/// <remarks>
		/// If the signature is detached, use VerifyDetached method.
		/// </remarks>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="InStream">The stream containing the signature to verify.</param>
		/// <param name="OutStream">The stream that will receive the message content.</param>
		/// <param name="InCount">The number of bytes to verify starting from the current position in InStream. Use 0 to verify data until the end of stream.</param>
		/// <returns>If non-zero, the verification operation has failed; the possible reasons may vary; if the resulting value is SB_ERROR_INSUFFICIENT_OUPUT_BUFFER, then OutBuffer parameter was nil, or OutSize parameter contains too small value to fit all the content in the output. In this case OutSizeParameter contains the required size. You should provide at least this much memory to OutBuffer.</returns>
		public static System.Threading.Tasks.Task<int> VerifyAsync(this TElMessageVerifier obj, Stream InStream, Stream OutStream, long InCount)
		{
			// InStream is read and OutStream is written on a pool thread. With InCount 0, a stream
			// of length 600 positioned at 100 supplies 500 bytes.
			return Task.Run(() => obj.Verify(InStream, OutStream, InCount));
		}

		/// <summary>
		/// Verifies the signature and returns the message data.
		/// </summary>
		/// <remarks>
		/// If the signature is detached, use VerifyDetached method.
		/// </remarks>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="InBuffer">The buffer containing the signature to verify.</param>
		/// <param name="InStartIndex">Starting offset to verify</param>
		/// <param name="InSize">Size to verify</param>
		/// <param name="OutBuffer">The buffer that will receive the message content.</param>
		/// <param name="OutStartIndex">Startig offset of the output message</param>
		/// <param name="OutSize">The parameter will contain actual size of data put in OutBuffer when the operation completes. If the operation fails or InBuffer==OutBuffer, 0 is returned. If OutBuffer=nil, then the value returned is the size of required memory that should be allocated for the OutBuffer.</param>
		/// <returns>If non-zero, the verification operation has failed; the possible reasons may vary; if the resulting value is SB_ERROR_INSUFFICIENT_OUPUT_BUFFER, then OutBuffer parameter was nil, or OutSize parameter contains too small value to fit all the content in the output. In this case OutSizeParameter contains the required size. You should provide at least this much memory to OutBuffer.</returns>
		public static System.Threading.Tasks.Task<int> VerifyAsync(this TElMessageVerifier obj, byte[] InBuffer, int InStartIndex, int InSize, byte[] OutBuffer, int OutStartIndex, ByRefParam<int> OutSize)
		{
			// The output is written from OutStartIndex onward. OutStartIndex 16 with a required
			// size of 512 needs an array of at least 528 bytes.
			return Task.Run(() => obj.Verify(InBuffer, InStartIndex, InSize, OutBuffer, OutStartIndex, ref OutSize.m_Value));
		}

		/// <summary>
		/// Verifies signatures from a multi-signed message.
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="Data">The container holding SignedData object.</param>
		/// <param name="Hashes">The list that will holds hash sumfrom signatures contained in the message.</param>
		/// <returns>If non-zero, the signature verification operation has failed.</returns>
		public static System.Threading.Tasks.Task<int> VerifyAllSignaturesAsync(this TElMessageVerifier obj, TElPKCS7SignedData Data, TElByteArrayList Hashes)
		{
			// Hashes is filled on a pool thread, so read it only after the task completes.
			return Task.Run(() => obj.VerifyAllSignatures(Data, Hashes));
		}

		/// <summary>
		/// Verifies all signatures of the PKCS7 message.
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="Msg">The message to verify signatures from.</param>
		/// <param name="DataSource">The data to verify the signatures against. If this parameter is nil, the verifier assumes that the SignedData is not in constructed form, contains detached structure of signatures, and assigns this structure to Msg.</param>
		/// <returns>If non-zero, the signature verification operation has failed.</returns>
		public static System.Threading.Tasks.Task<int> VerifyAllSignatures2Async(this TElMessageVerifier obj, TElPKCS7Message Msg, TElASN1DataSource DataSource)
		{
			// Msg may be altered by the call, so do not read it until the task completes.
			return Task.Run(() => obj.VerifyAllSignatures2(Msg, DataSource));
		}

		/// <summary>
		/// Verifies the detached signature.
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="Buffer">The buffer containing the data to verify.</param>
		/// <param name="Signature">The buffer containing the signature.</param>
		/// <returns>If non-zero, the verification operation has failed; the possible reasons may vary.</returns>
		public static System.Threading.Tasks.Task<int> VerifyDetachedAsync(this TElMessageVerifier obj, byte[] Buffer, byte[] Signature)
		{
			// Argument order differs from the timestamp verifier. Here Buffer holds the data and
			// Signature comes second.
			return Task.Run(() => obj.VerifyDetached(Buffer, Signature));
		}

		/// <summary>
		/// Verifies the detached signature.
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="InStream">The stream containing the to verify.</param>
		/// <param name="SigStream">The stream containing the signature to verify.</param>
		/// <param name="InCount">The number of bytes to verify starting from the current position in InStream. Use 0 to verify data until the end of stream.</param>
		/// <param name="SigCount">The number of bytes to verify starting from the current position in SigStream. Use 0 to verify data until the end of stream.</param>
		/// <returns>If non-zero, the verification operation has failed; the possible reasons may vary.</returns>
		public static System.Threading.Tasks.Task<int> VerifyDetachedAsync(this TElMessageVerifier obj, Stream InStream, Stream SigStream, long InCount, long SigCount)
		{
			// InStream holds the data and SigStream the signature. Each count is measured from its
			// own stream's current position.
			return Task.Run(() => obj.VerifyDetached(InStream, SigStream, InCount, SigCount));
		}

		/// <summary>
		/// Verifies the detached signature.
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="InBuffer">The buffer containing the data to verify.</param>
		/// <param name="InStartIndex">Starting offset to verify</param>
		/// <param name="InSize">Size to verify</param>
		/// <param name="SigBuffer">The buffer containing the signature to verify.</param>
		/// <param name="SigStartIndex">Starting offset to verify</param>
		/// <param name="SigSize">Size to verify</param>
		/// <returns>If non-zero, the verification operation has failed; the possible reasons may vary.</returns>
		public static System.Threading.Tasks.Task<int> VerifyDetachedAsync(this TElMessageVerifier obj, byte[] InBuffer, int InStartIndex, int InSize, byte[] SigBuffer, int SigStartIndex, int SigSize)
		{
			// The data slice comes first and the signature slice second. InStartIndex 0 with
			// InSize 100 covers bytes 0 to 99 of InBuffer.
			return Task.Run(() => obj.VerifyDetached(InBuffer, InStartIndex, InSize, SigBuffer, SigStartIndex, SigSize));
		}
	} // TElMessageVerifier_AsyncExtensions
} // SBMessages.Async
