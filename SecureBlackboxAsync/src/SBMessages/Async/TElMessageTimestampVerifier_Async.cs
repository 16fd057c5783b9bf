using System;
using System.IO;
using System.Threading.Tasks;
using SBMessages;
using SBTypes;

namespace SBMessages.Async 
{
	/// <summary>
	/// TElMessageTimestampVerifier class
	/// </summary>
	public static class TElMessageTimestampVerifier_AsyncExtensions
	{
		/// <summary>
		/// This method determines whether the timestamp is detached.
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="Timestamp">The buffer containing timestamp message.</param>
		/// <param name="DataURI">Returns a data URI if the timestamp is external</param>
		/// <param name="FileName">Returns a data file name if the timestamp is external</param>
		/// <returns>True if detached, False otherwise.</returns>
		public static System.Threading.Tasks.Task<bool> IsTimestampDetachedAsync(this TElMessageTimestampVerifier obj, byte[] Timestamp, ByRefParam<string> DataURI, ByRefParam<string> FileName)
		{
			// The call goes to the static method, so obj is never read and may be null. Both ref
			// arguments bind to the m_Value fields of the ByRefParam objects, and those fields are
			// written on a pool thread. Read them only after the task completes. A null ByRefParam
			// makes the lambda throw, and that exception surfaces when the task is awaited, not at
			// this call.
			return Task.Run(() => TElMessageTimestampVerifier.IsTimestampDetached(Timestamp, ref DataURI.m_Value, ref FileName.m_Value));
		}

		/// <summary>
		/// This method determines whether the timestamp is detached.
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="Timestamp">The stream containing timestamp message.</param>
		/// <param name="DataURI">Returns a data URI if the timestamp is external</param>
		/// <param name="FileName">Returns a data file name if the timestamp is external</param>
		/// <param name="Count">Lenth of the timestamp; if 0, the timestamp is taken from the current position until the end of Stream</param>
		/// <returns>True if detached, False otherwise.</returns>
		public static System.Threading.Tasks.Task<bool> IsTimestampDetachedAsync(this TElMessageTimestampVerifier obj, Stream Timestamp, ByRefParam<string> DataURI, ByRefParam<string> FileName, long Count)
		{
			// Timestamp is read on a pool thread, so the caller must not use the stream until the
			// task completes. With Count 0, a stream of length 500 positioned at 100 supplies its
			// last 400 bytes.
			return Task.Run(() => TElMessageTimestampVerifier.IsTimestampDetached(Timestamp, ref DataURI.m_Value, ref FileName.m_Value, Count));
		}

		/// <summary>
		/// This method determines whether the timestamp is detached.
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="Timestamp">The buffer containing timestamp message.</param>
		/// <param name="StartIndex">Starting index</param>
		/// <param name="Size">Length of the timestamp</param>
		/// <param name="DataURI">Returns a data URI if the timestamp is external</param>
		/// <param name="FileName">Returns a data file name if the timestamp is external</param>
		/// <returns>True if detached, False otherwise.</returns>
		public static System.Threading.Tasks.Task<bool> IsTimestampDetachedAsync(this TElMessageTimestampVerifier obj, byte[] Timestamp, int StartIndex, int Size, ByRefParam<string> DataURI, ByRefParam<string> FileName)
		{
			// Only bytes StartIndex through StartIndex + Size - 1 are examined, so StartIndex 16
			// and Size 64 select bytes 16 to 79. The lambda passes the caller's array itself, so
			// it must stay unchanged until the task completes.
			return Task.Run(() => TElMessageTimestampVerifier.IsTimestampDetached(Timestamp, StartIndex, Size, ref DataURI.m_Value, ref FileName.m_Value));
		}

		/// <summary>
		/// Verifies the timestamp message and returns the extracted content.
		/// </summary>
		/// <remarks>
		/// This method verifies the timestamp message which have the content inside.
		/// </remarks>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="InBuffer">The buffer containing the timestamp message to verify.</param>
		/// <param name="OutBuffer">The buffer that will receive the extracted content. Output buffer can point to the same memory area as InBuffer.</param>
		/// <param name="OutSize">The parameter will contain actual size of data put in OutBuffer when the operation completes. If the operation fails or InBuffer==OutBuffer, 0 is returned. If OutBuffer=nil, then the value returned is the size of required memory that should be allocated for the OutBuffer.</param>
		/// <returns>If non-zero, the verification or extraction operation has failed; the possible reasons may vary.If the return value is SB_ERROR_INSUFFICIENT_OUPUT_BUFFER, then OutBuffer parameter was nil, or OutSize parameter contains too small value to fit all the content in the output. In this case OutSizeParameter contains the required size. You should provide at least this much memory to OutBuffer.If the return value is SB_ERROR_MESSAGE_IS_DETACHED, then the timestamp is detached, and the content was not extracted. You should make sure that the timestamp is detached by calling IsTimestampDetached.</returns>
		public static System.Threading.Tasks.Task<int> VerifyAsync(this TElMessageTimestampVerifier obj, byte[] InBuffer, ByRefParam<byte[]> OutBuffer, ByRefParam<int> OutSize)
		{
			// OutBuffer.m_Value is passed by reference, so the callee may put a different array
			// there. Take the result from m_Value after awaiting rather than keeping the array
			// handed in. OutSize is read as well as written, so set it before the call.
			return Task.Run(() => obj.Verify(InBuffer, ref OutBuffer.m_Value, ref OutSize.m_Value));
		}

		/// <summary>
		/// Verifies the timestamp message and returns the extracted content.
		/// </summary>
		/// <remarks>
		/// This method verifies the timestamp message which have the content inside.
		/// </remarks>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="InStream">The stream containing the timestamp message to verify.</param>
		/// <param name="OutStream">The stream that will receive the extracted content.</param>
		/// <param name="InCount">The number of bytes to verify starting from the current position in InStream. Use 0 to verify data until the end of stream.</param>
		/// <returns>If non-zero, the verification or extraction operation has failed; the possible reasons may vary.If the return value is SB_ERROR_MESSAGE_IS_DETACHED, then the timestamp is detached, and the content was not extracted. You should make sure that the timestamp is detached by calling IsTimestampDetached.</returns>
		public static System.Threading.Tasks.Task<int> VerifyAsync(this TElMessageTimestampVerifier obj, Stream InStream, Stream OutStream, long InCount)
		{
			// No lock is taken around obj. Two calls on one verifier that are not awaited in turn
			// run at the same time.
			return Task.Run(() => obj.Verify(InStream, OutStream, InCount));
		}

		/// <summary>
		/// Verifies the timestamp message and returns the extracted content.
		/// </summary>
		/// <remarks>
		/// This method verifies the timestamp message, which have the content inside.
		/// </remarks>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="InBuffer">The buffer containing the timestamp message to verify.</param>
		/// <param name="InStartIndex">Starting offset to verify</param>
		/// <param name="InSize">Size to verify</param>
		/// <param name="OutBuffer">The buffer that will receive the extracted content.</param>
		/// <param name="OutStartIndex">Output position to start extraction to</param>
		/// <param name="OutSize">The parameter will contain actual size of data put in OutBuffer when the operation completes. If the operation fails or InBuffer==OutBuffer, 0 is returned. If OutBuffer=nil, then the value returned is the size of required memory that should be allocated for the OutBuffer.</param>
		/// <returns>If non-zero, the verification or extraction operation has failed; the possible reasons may vary.If the return value is SB_ERROR_INSUFFICIENT_OUPUT_BUFFER, then OutBuffer parameter was nil, or OutSize parameter contains too small value to fit all the content in the output. In this case OutSizeParameter contains the required size. You should provide at least this much memory to OutBuffer.If the return value is SB_ERROR_MESSAGE_IS_DETACHED, then the timestamp is detached, and the content was not extracted. You should make sure that the timestamp is detached by calling IsTimestampDetached.</returns>
		public static System.Threading.Tasks.Task<int> VerifyAsync(this TElMessageTimestampVerifier obj, byte[] InBuffer, int InStartIndex, int InSize, byte[] OutBuffer, int OutStartIndex, ByRefParam<int> OutSize)
		{
			// On SB_ERROR_INSUFFICIENT_OUPUT_BUFFER, OutSize.m_Value holds the required size once
			// the task completes. The array must reach past OutStartIndex by that much, so
			// OutStartIndex 8 and a required size of 300 need at least 308 bytes.
			return Task.Run(() => obj.Verify(InBuffer, InStartIndex, InSize, OutBuffer, OutStartIndex, ref OutSize.m_Value));
		}

		/// <summary>
		/// Verifies the detached timestamp message.
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="Buffer">The buffer containing the timestamp message to verify.</param>
		/// <param name="Data">The buffer containing the timestamped data</param>
		/// <returns>If non-zero, the verification or extraction operation has failed; the possible reasons may vary.</returns>
		public static System.Threading.Tasks.Task<int> VerifyDetachedAsync(this TElMessageTimestampVerifier obj, byte[] Buffer, byte[] Data)
		{
			// Verification failures come back as a non-zero result. An exception thrown by
			// VerifyDetached is held in the returned task and rethrown only on await.
			return Task.Run(() => obj.VerifyDetached(Buffer, Data));
		}

		/// <summary>
		/// Verifies the detached timestamp message.
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="InStream">The stream containing the timestamp message to verify.</param>
		/// <param name="DataStream">The stream containing the timestamped data</param>
		/// <param name="InCount">The number of bytes to verify starting from the current position in InStream. Use 0 to verify data until the end of stream.</param>
		/// <param name="DataCount">The number of bytes to verify starting from the current position in DataStream. Use 0 to verify data until the end of stream.</param>
		/// <returns>If non-zero, the verification or extraction operation has failed; the possible reasons may vary.</returns>
		public static System.Threading.Tasks.Task<int> VerifyDetachedAsync(this TElMessageTimestampVerifier obj, Stream InStream, Stream DataStream, long InCount, long DataCount)
		{
			// Both streams are read on a pool thread, and each count applies to its own stream
			// from that stream's current position. Position both streams before the call and leave
			// them alone until the task completes.
			return Task.Run(() => obj.VerifyDetached(InStream, DataStream, InCount, DataCount));
		}

		/// <summary>
		/// Verifies the detached timestamp message.
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="Buffer">The buffer containing the timestamp message to verify.</param>
		/// <param name="Index">Beginning of data to verify</param>
		/// <param name="Size">Size of data to verify</param>
		/// <param name="DataBuffer">The buffer containing the timestamped data</param>
		/// <param name="DataIndex">Beginning of the timestamped data</param>
		/// <param name="DataSize">Size of the timestamped data</param>
		/// <returns>If non-zero, the verification or extraction operation has failed; the possible reasons may vary.</returns>
		public static System.Threading.Tasks.Task<int> VerifyDetachedAsync(this TElMessageTimestampVerifier obj, byte[] Buffer, int Index, int Size, byte[] DataBuffer, int DataIndex, int DataSize)
		{
			// Index and Size bound the timestamp in Buffer, while DataIndex and DataSize bound the
			// data in DataBuffer. Both arrays are passed as they are, so neither may change until
			// the task completes.
			return Task.Run(() => obj.VerifyDetached(Buffer, Index, Size, DataBuffer, DataIndex, DataSize));
		}
	} // TElMessageTimestampVerifier_AsyncExtensions
} // SBMessages.Async
