using System.IO;
using System.Threading.Tasks;
using SBMessages;
using SBTypes;
namespace SBMessages.Async
{
	/// <summary>
	/// Implements asynchronous wrappers for the methods of <see cref="TElMessageEncryptor"/>
	/// </summary>
	public static class TElMessageEncryptor_AsyncExtensions
	{
		/// <summary>
		/// Encrypts the <c>InBuffer</c> and sends results to <c>OutBuffer</c>.
		/// </summary>
		public static Task<int> EncryptAsync(this TElMessageEncryptor obj, byte[] InBuffer, ByRefParam<byte[]> OutBuffer, ByRefParam<int> OutSize)
		{
			// Encrypt writes through ref into the m_Value fields of the wrappers on a pool thread.
			// OutBuffer and OutSize hold the results only after the task completes. Any exception
			// from Encrypt surfaces when the task is awaited.
			return Task.Run(() => obj.Encrypt(InBuffer, ref OutBuffer.m_Value, ref OutSize.m_Value));
		}
		/// <summary>
		/// Encrypts a stream of data.
		/// </summary>
		public static Task<int> EncryptAsync(this TElMessageEncryptor obj, Stream InStream, Stream OutStream, long InCount)
		{
			// The streams are read and written on a pool thread, so the caller should not touch
			// them until the task completes.
			return Task.Run(() => obj.Encrypt(InStream, OutStream, InCount));
		}
		/// <summary>
		/// Encrypts <c>InBuffer</c> using specified key.
		/// </summary>
		public static Task<int> EncryptAsync(this TElMessageEncryptor obj, byte[] InBuffer, ByRefParam<byte[]> OutBuffer, ByRefParam<int> OutSize, byte[] Key)
		{
			return Task.Run(() => obj.Encrypt(InBuffer, ref OutBuffer.m_Value, ref OutSize.m_Value, Key));
		}
		/// <summary>
		/// Encrypts a stream of data using specified key.
		/// </summary>
		public static Task<int> EncryptAsync(this TElMessageEncryptor obj, Stream InStream, Stream OutStream, byte[] Key, long InCount)
		{
			return Task.Run(() => obj.Encrypt(InStream, OutStream, Key, InCount));
		}
		/// <summary>
		/// Encrypts <c>InBuffer</c> and sends results to <c>OutBuffer</c>.
		/// </summary>
		public static Task<int> EncryptAsync(this TElMessageEncryptor obj, byte[] InBuffer, int InStartIndex, int InSize, byte[] OutBuffer, int OutStartIndex, ByRefParam<int> OutSize)
		{
			// OutBuffer is filled in place from OutStartIndex. Only OutSize goes through a
			// wrapper, and its value is valid only after completion.
			return Task.Run(() => obj.Encrypt(InBuffer, InStartIndex, InSize, OutBuffer, OutStartIndex, ref OutSize.m_Value));
		}
		/// <summary>
		/// Encrypts InBuffer using specified key.
		/// </summary>
		public static Task<int> EncryptAsync(this TElMessageEncryptor obj, byte[] InBuffer, int InStartIndex, int InSize, byte[] OutBuffer, int OutStartIndex, ByRefParam<int> OutSize, byte[] Key)
		{
			return Task.Run(() => obj.Encrypt(InBuffer, InStartIndex, InSize, OutBuffer, OutStartIndex, ref OutSize.m_Value, Key));
		}
	}
}
