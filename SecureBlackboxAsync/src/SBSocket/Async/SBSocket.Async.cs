/*
 * Lets callers await blocking TElSocket operations by running each one through Task.Run on a
 * thread-pool thread. Each method captures its arguments in a lambda and forwards them unchanged,
 * and any return value becomes the task's result. Arguments the synchronous API takes by ref
 * arrive as SBTypes.ByRefParam wrappers: the callee writes into their m_Value field, which holds
 * the output only after the task completes. An exception thrown by the wrapped call faults the
 * returned task instead of being thrown at the call site.
 */
using System;

using System.Threading;
using System.Threading.Tasks;

namespace SBSocket.Async
{
	public static class TElSocket_AsyncExtensions
	{
		public static Task<int> AcceptAsync(this SBSocket.TElSocket obj, int Timeout)
		{
			return Task.Run(() => obj.Accept(Timeout));
		}

		/// <summary>
		/// The accepted socket is written by reference into Socket.m_Value, so read it from the
		/// wrapper only after awaiting the task.
		/// </summary>
		public static Task AcceptAsync(this SBSocket.TElSocket obj, int Timeout, SBTypes.ByRefParam<SBSocket.TElSocket> Socket)
		{
			return Task.Run(() => obj.Accept(Timeout, ref Socket.m_Value));
		}

		public static Task ApplySettingsAsync(this SBSocket.TElSocket obj, SBSocket.TElSocketSettings Settings)
		{
			return Task.Run(() => obj.ApplySettings(Settings));
		}

		public static Task<int> AsyncConnectAsync(this SBSocket.TElSocket obj, int Timeout)
		{
			return Task.Run(() => obj.AsyncConnect(Timeout));
		}

		public static Task<int> AsyncConnectExAsync(this SBSocket.TElSocket obj, int Timeout, SBSocket.TElSocket SecondarySocket, bool SecSend, bool SecRecv, SBSocket.TElSocketSecondaryEvent SecEvent)
		{
			return Task.Run(() => obj.AsyncConnectEx(Timeout, SecondarySocket, SecSend, SecRecv, SecEvent));
		}

		public static Task<int> BindAsync(this SBSocket.TElSocket obj)
		{
			return Task.Run(() => obj.Bind());
		}

		public static Task<int> BindAsync(this SBSocket.TElSocket obj, Boolean Outgoing)
		{
			return Task.Run(() => obj.Bind(Outgoing));
		}

		public static Task<int> BindAsync(this SBSocket.TElSocket obj, Boolean Outgoing, Boolean ReuseAddress)
		{
			return Task.Run(() => obj.Bind(Outgoing, ReuseAddress));
		}

		public static Task<bool> CanAcceptAsync(this SBSocket.TElSocket obj, int WaitTime)
		{
			return Task.Run(() => obj.CanAccept(WaitTime));
		}

		public static Task<bool> CanReceiveAsync(this SBSocket.TElSocket obj, int WaitTime)
		{
			return Task.Run(() => obj.CanReceive(WaitTime));
		}

		public static Task<bool> CanSendAsync(this SBSocket.TElSocket obj, int WaitTime)
		{
			return Task.Run(() => obj.CanSend(WaitTime));
		}

		public static Task CloseAsync(this SBSocket.TElSocket obj, Boolean Forced)
		{
			return Task.Run(() => obj.Close(Forced));
		}

		public static Task CloseAsync(this SBSocket.TElSocket obj, Boolean Forced, int Timeout)
		{
			return Task.Run(() => obj.Close(Forced, Timeout));
		}

		public static Task CloseAsync(this SBSocket.TElSocket obj, Boolean Forced, int Timeout, Boolean Gradually)
		{
			return Task.Run(() => obj.Close(Forced, Timeout, Gradually));
		}

		public static Task<int> ConnectAsync(this SBSocket.TElSocket obj, int Timeout)
		{
			return Task.Run(() => obj.Connect(Timeout));
		}

		/// <summary>
		/// Calls the static FinalizeWinSock, so the outcome does not depend on which instance obj
		/// refers to.
		/// </summary>
		public static Task FinalizeWinSockAsync(this SBSocket.TElSocket obj)
		{
			return Task.Run(() => SBSocket.TElSocket.FinalizeWinSock());
		}

		/// <summary>
		/// Calls the static InitializeWinSock, so the outcome does not depend on which instance obj
		/// refers to.
		/// </summary>
		public static Task InitializeWinSockAsync(this SBSocket.TElSocket obj)
		{
			return Task.Run(() => SBSocket.TElSocket.InitializeWinSock());
		}

		public static Task<string> IPFromHostAsync(this SBSocket.TElSocket obj, string Host, Boolean UseIPv6)
		{
			return Task.Run(() => obj.IPFromHost(Host, UseIPv6));
		}

		public static Task<int> ListenAsync(this SBSocket.TElSocket obj)
		{
			return Task.Run(() => obj.Listen());
		}

		/// <summary>
		/// Data is passed by ref, so the callee may replace Data.m_Value as well as fill it. Read
		/// the buffer and Received.m_Value only after the task finishes, and leave them alone while
		/// it runs.
		/// </summary>
		public static Task<int> ReceiveAsync(this SBSocket.TElSocket obj, SBTypes.ByRefParam<byte[]> Data, int DataLen, SBTypes.ByRefParam<int> Received)
		{
			return Task.Run(() => obj.Receive(ref Data.m_Value, DataLen, ref Received.m_Value));
		}

		/// <summary>
		/// Follows the same contract as ReceiveAsync, and also returns the sender's address and
		/// port in RemoteAddress.m_Value and RemotePort.m_Value.
		/// </summary>
		public static Task<int> ReceiveFromAsync(this SBSocket.TElSocket obj, SBTypes.ByRefParam<byte[]> Data, int DataLen, SBTypes.ByRefParam<int> Received, SBTypes.ByRefParam<string> RemoteAddress, SBTypes.ByRefParam<ushort> RemotePort)
		{
			return Task.Run(() => obj.ReceiveFrom(ref Data.m_Value, DataLen, ref Received.m_Value, ref RemoteAddress.m_Value, ref RemotePort.m_Value));
		}

		/// <summary>
		/// The lambda captures the array reference, not a copy. If Data is changed before the pool
		/// thread runs Send, what gets sent can change.
		/// </summary>
		public static Task<int> SendAsync(this SBSocket.TElSocket obj, byte[] Data, int Start, int Len, SBTypes.ByRefParam<int> Sent)
		{
			return Task.Run(() => obj.Send(Data, Start, Len, ref Sent.m_Value));
		}

		public static Task<int> SendToAsync(this SBSocket.TElSocket obj, byte[] Data, int Start, int Len, SBTypes.ByRefParam<int> Sent, string RemoteAddress, ushort RemotePort)
		{
			return Task.Run(() => obj.SendTo(Data, Start, Len, ref Sent.m_Value, RemoteAddress, RemotePort));
		}

		public static Task ShutdownSocketAsync(this SBSocket.TElSocket obj)
		{
			return Task.Run(() => obj.ShutdownSocket());
		}

		public static Task ShutdownSocketAsync(this SBSocket.TElSocket obj, SBSocket.TElShutdownDirection Direction)
		{
			return Task.Run(() => obj.ShutdownSocket(Direction));
		}

		/// <summary>
		/// The callbacks are forwarded as given. Any of them that SocksAccept invokes while it runs
		/// executes on the pool thread, not the awaiting one.
		/// </summary>
		public static Task SocksAcceptAsync(this SBSocket.TElSocket obj, int Timeout, SBSocket.TSBSocksAuthMethodChooseEvent OnAuthMethodChoose, SBSocket.TSBSocksAuthPasswordEvent OnAuthPassword, SBSocket.TSBSocksConnectEvent OnConnect, Boolean CloseConnectionOnError, Boolean ResolveAddress)
		{
			return Task.Run(() => obj.SocksAccept(Timeout, OnAuthMethodChoose, OnAuthPassword, OnConnect, CloseConnectionOnError, ResolveAddress));
		}

		public static Task<int> StartAsyncConnectAsync(this SBSocket.TElSocket obj)
		{
			return Task.Run(() => obj.StartAsyncConnect());
		}
	}
}
