/*
 * Runs S/MIME verification of attached or detached signatures on the thread pool through the
 * TElMessageVerifier base-type methods. Their int result becomes the task value.
 */
#pragma warning disable 1591
namespace SBSMIMESignatures.Async
{
	using System;
	using System.Threading.Tasks;
	using SBMessages;
	using SBTypes;
	
	public static class TElSMIMEMessageVerifier_AsyncExtensions
	{
		
		public static Task<int> VerifyAsync(this TElSMIMEMessageVerifier obj, byte[] InBuffer, ByRefParam<byte[]> OutBuffer, ByRefParam<int> OutSize)
		{
			// Output written by Verify lands in OutBuffer.m_Value and OutSize.m_Value, so read
			// them only after awaiting.
			return Task.Run(() => ((TElMessageVerifier)obj).Verify(InBuffer, ref OutBuffer.m_Value, ref OutSize.m_Value));
		}
		
		public static Task<int> VerifyDetachedAsync(this TElSMIMEMessageVerifier obj, byte[] Buffer, byte[] Signature)
		{
			return Task.Run(() => ((TElMessageVerifier)obj).VerifyDetached(Buffer, Signature));
		}
	}
}
#pragma warning restore 1591
