using SBMessages;
using System.IO;
using SBTSPClient;
using System.Threading.Tasks;
using SBTypes;
namespace SBMessages.Async 
{
	/// <summary>
	/// TElMessageTimestamper class
	/// </summary>
	public static class TElMessageTimestamper_AsyncExtensions
	{
		/// <summary>
		/// Adds a new client.
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="Client">The client to add.</param>
		/// <returns>The index of the new client in the client list.</returns>
		public static System.Threading.Tasks.Task<int> AddTSPClientAsync(this TElMessageTimestamper obj, TElCustomTSPClient Client)
		{
			// The new index is available only as the task result. No lock is taken, so Add and
			// Remove calls on one timestamper that are not awaited in turn run in no fixed order.
			return Task.Run(() => obj.AddTSPClient(Client));
		}

		/// <summary>
		/// Removes a client with a specified value.
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="Client">The client to remove.</param>
		public static System.Threading.Tasks.Task RemoveTSPClientAsync(this TElMessageTimestamper obj, TElCustomTSPClient Client)
		{
			// Removal happens on a pool thread. Await it before starting a Timestamp call that
			// must not use this client.
			return Task.Run(() => obj.RemoveTSPClient(Client));
		}

		/// <summary>
		/// Removes a client with a specified index.
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="Index">Index of the client to remove.</param>
		public static System.Threading.Tasks.Task RemoveTSPClientAsync(this TElMessageTimestamper obj, int Index)
		{
			// This overload selects by position rather than by client. Await earlier Add or Remove
			// tasks first so that Index refers to the list as it now stands.
			return Task.Run(() => obj.RemoveTSPClient(Index));
		}

		/// <summary>
		/// Timestamps a memory buffer, creating an attached timestamp and places it to the output buffer.
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="InBuffer">The buffer containing data to timestamp.</param>
		/// <param name="OutBuffer">The buffer that will receive the result of the timestamping operation. If the message can be signed in-place (without changing its size), then InBuffer can point to the same area in memory as OutBuffer</param>
		/// <param name="OutSize">The parameter will contain actual size of data put in OutBuffer when the operation completes. If the operation fails or InBuffer==OutBuffer, 0 is returned. If OutBuffer=nil, then the value returned is the size of required memory that should be allocated for the OutBuffer.</param>
		/// <returns>If the return value is SB_ERROR_INSUFFICIENT_OUPUT_BUFFER, then OutBuffer parameter was NULL or OutSize parameter contains too small value to fit all the output. In this case OutSizeParameter contains the required size. You should provide at least this much memory to OutBuffer.</returns>
		public static System.Threading.Tasks.Task<int> TimestampAsync(this TElMessageTimestamper obj, byte[] InBuffer, ByRefParam<byte[]> OutBuffer, ByRefParam<int> OutSize)
		{
			// OutBuffer.m_Value is passed by reference, so the result may arrive in a different
			// array than the one supplied. Read m_Value and OutSize.m_Value only after awaiting.
			// OutSize is read as well as written, so set it before the call.
			return Task.Run(() => obj.Timestamp(InBuffer, ref OutBuffer.m_Value, ref OutSize.m_Value));
		}

		/// <summary>
		/// Timestamps a data from one stream and moves the result to another stream.
		/// </summary>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="InStream">The stream to read data to timestamp.</param>
		/// <param name="OutStream">The stream to receive the result of the timestamping operation.</param>
		/// <param name="InCount">The number of bytes to timestamp starting from the current position in InStream. Use 0 to timestamp data until the end of stream.</param>
		/// <returns>If the return value is SB_ERROR_INSUFFICIENT_OUPUT_BUFFER, then OutBuffer parameter was NULL or OutSize parameter contains too small value to fit all the output. In this case OutSizeParameter contains the required size. You should provide at least this much memory to OutBuffer.</returns>
		public static System.Threading.Tasks.Task<int> TimestampAsync(this TElMessageTimestamper obj, Stream InStream, Stream OutStream, long InCount)
		{
			// Both streams are used on a pool thread until the task completes. With InCount 0, an
			// input stream of length 1000 positioned at 200 supplies 800 bytes.
			return Task.Run(() => obj.Timestamp(InStream, OutStream, InCount));
		}

		/// <summary>
		/// Timestamps a memory buffer, creating an attached timestamp and places it to the output buffer.
		/// </summary>
		/// <remarks>
		/// This method allows embedding the input data inside output buffer of appropriate size. The output data will have the input data somewehere inside (its position may change, for example, in case of CAdES-T timestamping, as the timestamp will be put before the data), and will span with the size of input buffer with added size of overhead. There may be unused space in the output buffer; if sufficient, it will be used to append CMS Attributes. If the space left is not suffucient to fit appended attributes, and the buffer is large enough to hold the complete signed message, the space will be allocated for it. You can supply the output buffer which can fit the output CMS Attribute in addition to the input spanned with the overhead. In this case, it will be used to create the signed message. If the output buffer is greater than the complete size of signed message, the rest of the buffer will be left unused. If the output buffer is not large enough to hold the overhead, and it is not larger than the input, and the output buffer does not have enough space in excess of the input, a new one will be allocated anyway.
		/// </remarks>
		/// <param name="obj">Object to which extension is added</param>
		/// <param name="InBuffer">The buffer containing data to timestamp.</param>
		/// <param name="InStartIndex">Starting offset to timestamp</param>
		/// <param name="InSize">Size to timetsamp</param>
		/// <param name="OutBuffer">The buffer that will receive the result of the timestamping operation.</param>
		/// <param name="OutStartIndex">Starting index in output buffer</param>
		/// <param name="OutSize">The parameter will contain actual size of data put in OutBuffer when the operation completes. If the operation fails or InBuffer==OutBuffer, 0 is returned. If OutBuffer=nil, then the value returned is the size of required memory that should be allocated for the OutBuffer.</param>
		/// <returns>If the return value is SB_ERROR_INSUFFICIENT_OUPUT_BUFFER, then OutBuffer parameter was NULL or OutSize parameter contains too small value to fit all the output. In this case OutSizeParameter contains the required size. You should provide at least this much memory to OutBuffer.</returns>
		public static System.Threading.Tasks.Task<int> TimestampAsync(this TElMessageTimestamper obj, byte[] InBuffer, int InStartIndex, int InSize, byte[] OutBuffer, int OutStartIndex, ByRefParam<int> OutSize)
		{
			// OutBuffer is passed by value here, so the callee cannot substitute another array for
			// the caller's. On SB_ERROR_INSUFFICIENT_OUPUT_BUFFER, OutStartIndex 4 and a required
			// size of 1000 call for an array of at least 1004 bytes.
			return Task.Run(() => obj.Timestamp(InBuffer, InStartIndex, InSize, OutBuffer, OutStartIndex, ref OutSize.m_Value));
		}
	} // TElMessageTimestamper_AsyncExtensions
} // SBMessages.Async
