using System;
using System.Threading.Tasks;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography;
using System.Resources;
using SBTypes;
using SBMessages;
using SBMessages.Async;

namespace SBMessages.Async
{
	/// <summary>
	/// These methods run TElMessageDecompressor members on a thread-pool thread through Task.Run.
	/// The Int32 result code and any exception are available only once the task has completed.
	/// </summary>
	public static class TElMessageDecompressor_AsyncExtensions
	{
		#region Methods

		/// <summary>
		/// Decompresses one portion of data. 
		/// </summary>
		/// <param name="InBuffer">The input buffer containing data to be decompressed.</param>
		/// <param name="OutBuffer">On return points to the buffer containing the decompressed data.</param>
		/// <param name="OutSize">This variable holds the output buffer size.</param>
		/// <returns>The result of operation. Zero means success.</returns>
		/// <exception cref="Exception">Thrown when the internal error occurs.</exception>
		public static Task<Int32> DecompressAsync(this SBMessages.TElMessageDecompressor obj, Byte[] InBuffer, ByRefParam<Byte[]> OutBuffer, ByRefParam<Int32> OutSize)
		{
			// Decompress writes the new buffer reference and size into OutBuffer.m_Value and
			// OutSize.m_Value from the pool thread, so those fields are valid only after the
			// await. Passing null for either wrapper throws inside the task.
			return Task.Run(() => obj.Decompress(InBuffer, ref OutBuffer.m_Value, ref OutSize.m_Value));
		}

		/// <summary>
		/// Reads data from <paramref name="InStream"/>, decompresses it
		///  and saves to <paramref name="OutStream"/>.
		/// </summary>
		/// <param name="InStream">The stream containing the raw message data to be decompressed.</param>
		/// <param name="OutStream">The stream containing the decompressed data.</param>
		/// <param name="InCount">The maximum number of bytes to be read from <paramref name="InStream"/> .</param>
		/// <returns>Zero if all the requested amount of data has been read. Positive number if
		///  the return value is zero, but not all the requested amount of data has been read
		///  (and the end of stream has been encountered).</returns>
		/// <exception cref="Exception">Thrown when there if no output stream is specified or
		///  when an internal error occurs.</exception>
		public static Task<Int32> DecompressAsync(this SBMessages.TElMessageDecompressor obj, System.IO.Stream InStream, System.IO.Stream OutStream, Int64 InCount)
		{
			// InStream and OutStream are in use on the pool thread until the task completes.
			// Reading, writing or disposing them meanwhile races with Decompress.
			return Task.Run(() => obj.Decompress(InStream, OutStream, InCount));
		}

		/// <summary>
		/// Decompresses one portion of data. 
		/// </summary>
		/// <param name="InBuffer">The input buffer containing all the uncompressed message data.</param>
		/// <param name="InStartIndex">The index of first byte to read from <paramref name="InBuffer"/>.</param>
		/// <param name="InSize">The number of bytes to read from <paramref name="InBuffer"/></param>
		/// <param name="OutBuffer">The buffer to write the processed data to.</param>
		/// <param name="OutStartIndex">The index in <paramref name="OutBuffer"/> to write data to.</param>
		/// <param name="OutSize">This variable holds the output buffer size.</param>
		/// <returns>The result of operation. Zero means success.</returns>
		/// <exception cref="Exception">Thrown when the internal error occurs.</exception>
		public static Task<Int32> DecompressAsync(this SBMessages.TElMessageDecompressor obj, Byte[] InBuffer, Int32 InStartIndex, Int32 InSize, Byte[] OutBuffer, Int32 OutStartIndex, ByRefParam<Int32> OutSize)
		{
			// Output goes straight into the caller's OutBuffer starting at OutStartIndex, so the
			// array must not be reused before the await.
			return Task.Run(() => obj.Decompress(InBuffer, InStartIndex, InSize, OutBuffer, OutStartIndex, ref OutSize.m_Value));
		}


		#endregion

		#region Properties
		#endregion

		#region Events
		#endregion
	};
}
