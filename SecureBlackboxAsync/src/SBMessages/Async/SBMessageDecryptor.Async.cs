using System;
using System.Threading.Tasks;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography;
using System.Resources;
using SBTypes;
using SBPKCS7Utils;
using SBMessages;
using SBMessages.Async;

namespace SBMessages.Async
{
	/// <summary>
	/// Each method runs the matching TElMessageDecryptor member through Task.Run. Decrypt fills
	/// public fields and the recipient info collection on obj from the pool thread. Read none of
	/// that state, and make no second call on the same obj, until the returned task has completed.
	/// Errors are rethrown only on await.
	/// </summary>
	public static class TElMessageDecryptor_AsyncExtensions
	{
		#region Methods

		/// <summary>
		/// Decrypts one portion of data.
		///  This method decrypts its input, creates internal structures required for further
		///  processing and fills in some public fields, for ex. Enveloped, SignCert, EncCert.
		///  If the message is opaque-signed data or clear-signed data, Decrypt doesn't decrypt anything because
		///  this message has no encrypted block. The signed portion of already decrypted message could get by
		///  the method GetSignedBuffer.
		///  
		///  The method creates the collection of TElPKCS7RecipientInfo-class objects each of which
		///  contains the session key for one recipient.
		/// </summary>
		/// <param name="InBuffer">The input buffer containing the message to be decrypted.</param>
		/// <param name="OutBuffer">The variable where the buffer containing the decrypted message is saved.</param>
		/// <param name="OutSize">This variable holds the output buffer size.</param>
		/// <returns>The result of processing. Zero on success.</returns>
		/// <exception cref="Exception">Thrown when the internal error occurs.</exception>
		public static Task<Int32> DecryptAsync(this SBMessages.TElMessageDecryptor obj, Byte[] InBuffer, ByRefParam<Byte[]> OutBuffer, ByRefParam<Int32> OutSize)
		{
			// OutBuffer.m_Value and OutSize.m_Value are assigned through ref on the pool thread
			// and hold the result only after the await. A null wrapper causes an exception inside
			// the task.
			return Task.Run(() => obj.Decrypt(InBuffer, ref OutBuffer.m_Value, ref OutSize.m_Value));
		}

		/// <summary>
		/// Reads data from <paramref name="InStream"/>, decrypts it
		///  and saves to <paramref name="OutStream"/>.
		///   This method decrypts its input, creates internal structures required for further
		///  processing and fills in some public fields, for ex. Enveloped, SignCert, EncCert.
		///  
		///  The method creates the collection of TElPKCS7RecipientInfo-class objects each of which
		///  contains the session key for one recipient.
		/// </summary>
		/// <param name="InStream">The stream containing the message to be decrypted.</param>
		/// <param name="OutStream">The stream containing the decrypted message.</param>
		/// <param name="InCount">The maximum number of bytes to be read from <paramref name="InStream"/> .</param>
		/// <returns>Zero if all the requested amount of data has been read. Positive number if
		///  the return value is zero, but not all the requested amount of data has been read
		///  (and the end of stream has been encountered).</returns>
		/// <exception cref="Exception">Thrown when there if no output stream is specified or
		///  when an internal error occurs.</exception>
		public static Task<Int32> DecryptAsync(this SBMessages.TElMessageDecryptor obj, System.IO.Stream InStream, System.IO.Stream OutStream, Int64 InCount)
		{
			// The streams are used on the pool thread, so keep them open and untouched until the
			// task completes.
			return Task.Run(() => obj.Decrypt(InStream, OutStream, InCount));
		}

		/// <summary>
		/// Decrypts one portion of data.
		///  
		///  The method processes only one collection item of
		///  RecipientInfo while Decrypt(Byte[]) processes all the items
		///  by the turn. 
		/// </summary>
		/// <param name="InBuffer">The input buffer containing the message to be decrypted.</param>
		/// <param name="OutBuffer">The variable where the buffer containing the decrypted message is saved.</param>
		/// <param name="OutSize">This variable holds the output buffer size.</param>
		/// <param name="Key">A session key received while decrpyting a recipient info.</param>
		/// <returns>The result of processing. Zero on success.</returns>
		/// <exception cref="Exception">Thrown when the internal error occurs.</exception>
		public static Task<Int32> DecryptAsync(this SBMessages.TElMessageDecryptor obj, Byte[] InBuffer, ByRefParam<Byte[]> OutBuffer, ByRefParam<Int32> OutSize, Byte[] Key)
		{
			// Key is captured by reference, not copied. Clearing or reusing the array before the
			// task completes changes what Decrypt receives.
			return Task.Run(() => obj.Decrypt(InBuffer, ref OutBuffer.m_Value, ref OutSize.m_Value, Key));
		}

		/// <summary>
		/// Reads data from <paramref name="InStream"/>, decrypts it
		///  and saves to <paramref name="OutStream"/>.
		/// 
		///  The method processes only one collection item of
		///  RecipientInfo only while Decrypt(Byte[]) processes
		///  all the items by the turn.
		/// </summary>
		/// <param name="InStream">The stream containing the message to be decrypted.</param>
		/// <param name="OutStream">The stream containing the decrypted message.</param>
		/// <param name="Key">A session key received while decrpyting a recipient
		///  info or by another means.</param>
		/// <param name="InCount">The maximum number of bytes to be read from <paramref name="InStream"/>.</param>
		/// <returns>Zero if all the requested amount of data has been read. Positive number if
		///  the return value is zero, but not all the requested amount of data has been read
		///  (and the end of stream has been encountered).</returns>
		/// <exception cref="Exception">Thrown when there if no output stream is specified or
		///  when an internal error occurs.</exception>
		public static Task<Int32> DecryptAsync(this SBMessages.TElMessageDecryptor obj, System.IO.Stream InStream, System.IO.Stream OutStream, Byte[] Key, Int64 InCount)
		{
			// The argument order differs from the stream overload without a key: here Key comes
			// before InCount.
			return Task.Run(() => obj.Decrypt(InStream, OutStream, Key, InCount));
		}

		/// <summary>
		/// Decrypts one portion of data.
		///  This method decrypts its input, creates internal structures required for further
		///  processing and fills in some public fields, for ex. Enveloped, SignCert, EncCert.
		///  
		///  The method creates the collection of TElPKCS7RecipientInfo-class objects each of which
		///  contains the session key for one recipient. 
		/// </summary>
		/// <param name="InBuffer">The input buffer containing the message to be decrypted.</param>
		/// <param name="InStartIndex">The index of first byte to read from <paramref name="InBuffer"/>.</param>
		/// <param name="InSize">The number of bytes to read from <paramref name="InBuffer"/></param>
		/// <param name="OutBuffer">The variable where the buffer containing the decrypted message is saved.</param>
		/// <param name="OutStartIndex">The index in <paramref name="OutBuffer"/> to write data to.</param>
		/// <param name="OutSize">This variable holds the output buffer size.</param>
		/// <returns>The result of processing. Zero on success.</returns>
		/// <exception cref="Exception">Thrown when the internal error occurs.</exception>
		public static Task<Int32> DecryptAsync(this SBMessages.TElMessageDecryptor obj, Byte[] InBuffer, Int32 InStartIndex, Int32 InSize, Byte[] OutBuffer, Int32 OutStartIndex, ByRefParam<Int32> OutSize)
		{
			// OutBuffer is filled in place from OutStartIndex. Only the size comes back through
			// OutSize.m_Value, and only after the await.
			return Task.Run(() => obj.Decrypt(InBuffer, InStartIndex, InSize, OutBuffer, OutStartIndex, ref OutSize.m_Value));
		}

		/// <summary>
		/// Decrypts one portion of data.
		///  This method decrypts its input, creates internal structures required for further
		///  processing and fills in some public fields, for ex. Enveloped, SignCert, EncCert.
		///  
		///  The method creates the collection of TElPKCS7RecipientInfo-class objects each of which
		///  contains the session key for one recipient. 
		/// </summary>
		/// <param name="InBuffer">The input buffer containing the message to be decrypted.</param>
		/// <param name="InStartIndex">The index of first byte to read from <paramref name="InBuffer"/>.</param>
		/// <param name="InSize">The number of bytes to read from <paramref name="InBuffer"/>.</param>
		/// <param name="OutBuffer">The variable where the buffer containing the decrypted message is saved.</param>
		/// <param name="OutStartIndex">The index in <paramref name="OutBuffer"/> to write data to.</param>
		/// <param name="OutSize">This variable holds the output buffer size.</param>
		/// <param name="Key">The key to be used to decrypt the message.</param>
		/// <returns>The result of processing. Zero on success.</returns>
		/// <exception cref="Exception">Thrown when the internal error occurs.</exception>
		public static Task<Int32> DecryptAsync(this SBMessages.TElMessageDecryptor obj, Byte[] InBuffer, Int32 InStartIndex, Int32 InSize, Byte[] OutBuffer, Int32 OutStartIndex, ByRefParam<Int32> OutSize, Byte[] Key)
		{
			// Output is written in place as in the overload above, with Key passed last. Keep Key
			// and OutBuffer unchanged until the task completes.
			return Task.Run(() => obj.Decrypt(InBuffer, InStartIndex, InSize, OutBuffer, OutStartIndex, ref OutSize.m_Value, Key));
		}

		/// <summary>
		/// Returns the encrypted certificate recipient identification.
		/// </summary>
		/// <param name="Index">The index of the recipient info to work on.</param>
		/// <returns>The ID if found or nil if not.</returns>
		/// <exception cref="Exception">Thrown if the internal error occurs.</exception>
		public static Task<SBPKCS7Utils.TElPKCS7Issuer> GetCertIDsAsync(this SBMessages.TElMessageDecryptor obj, Int32 Index)
		{
			// Await the DecryptAsync that builds the recipient info collection before calling
			// this, otherwise Index may refer to items not yet created.
			return Task.Run(() => obj.GetCertIDs(Index));
		}

		/// <summary>
		/// Checks if the specified raw message is encrypted with a symmetric algorithm.
		/// </summary>
		/// <param name="Buffer">The buffer containing the message to be decrypted.</param>
		/// <returns>True if the message is encrypted with a shared secret.</returns>
		/// <exception cref="Exception">Thrown when the internal error occurs or cms message format error occurs.</exception>
		public static Task<bool> IsConventionallyEncryptedAsync(this SBMessages.TElMessageDecryptor obj, byte[] Buffer)
		{
			// IsConventionallyEncrypted is called statically, so obj is neither read nor required
			// to have decrypted anything. Only Buffer decides the result.
			return Task.Run(() => SBMessages.TElMessageDecryptor.IsConventionallyEncrypted(Buffer));
		}


		#endregion

		#region Properties
		#endregion

		#region Events
		#endregion
	};
}
