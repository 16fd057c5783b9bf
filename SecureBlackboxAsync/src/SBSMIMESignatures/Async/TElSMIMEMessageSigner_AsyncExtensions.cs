/*
 * Runs S/MIME signing off the calling thread, in buffer and stream forms. It goes through the
 * TElMessageSigner base-type Sign overloads and returns their int as the task result.
 */
#pragma warning disable 1591
namespace SBSMIMESignatures.Async
{
	using System.IO;
	using System.Threading.Tasks;
	using SBMessages;
	using SBTypes;
	
	public static class TElSMIMEMessageSigner_AsyncExtensions
	{
		
		public static Task<int> SignAsync(this TElSMIMEMessageSigner obj, byte[] InBuffer, ByRefParam<byte[]> OutBuffer, ByRefParam<int> OutSize, bool Detached)
		{
			return Task.Run(() => ((TElMessageSigner)obj).Sign(InBuffer, ref OutBuffer.m_Value, ref OutSize.m_Value, Detached));
		}
		
		public static Task<int> SignAsync(this TElSMIMEMessageSigner obj, Stream InStream, Stream OutStream, bool Detached, long InCount)
		{
			// Both streams are read and written on a pool thread, so leave them alone until the
			// task completes.
			return Task.Run(() => ((TElMessageSigner)obj).Sign(InStream, OutStream, Detached, InCount));
		}
	}
}
#pragma warning restore 1591
