// Stand-in for EldoS SecureBlackbox (SBSocket: sockets) and SBPortKnock, which no package registry serves.
// The sockets are .NET's own, on the loopback interface: no call names a socket's address or port, so a
// socket binds to a free loopback port, and a connect goes to the socket that this process last listened on.
// Datagrams name their address, as SendTo and ReceiveFrom do.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace SBSocket
{
    public enum TElShutdownDirection
    {
        sdReceive,
        sdSend,
        sdSendAndReceive
    }

    public class TElSocketSettings
    {
    }

    public delegate void TElSocketSecondaryEvent(object Sender, TElSocket Socket);

    public delegate void TSBSocksAuthMethodChooseEvent(object Sender);

    public delegate void TSBSocksAuthPasswordEvent(object Sender, string Username, string Password, ref bool Accept);

    public delegate void TSBSocksConnectEvent(object Sender, string Address, int Port, ref bool Allow);

    public class TElSocket
    {
        private static IPEndPoint FListening;
        private Socket FSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        private Socket FDatagrams;
        private Task FConnecting;
        private TElSocketSettings FSettings;

        private Socket Datagrams => FDatagrams ?? (FDatagrams = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp));

        // This socket becomes the accepted connection
        public int Accept(int Timeout)
        {
            if (!CanAccept(Timeout))
            {
                return 1;
            }

            FSocket = FSocket.Accept();
            return 0;
        }

        // The accepted connection comes as a new socket; this one goes on listening
        public void Accept(int Timeout, ref TElSocket Socket)
        {
            if (CanAccept(Timeout))
            {
                Socket = new TElSocket { FSocket = FSocket.Accept() };
            }
        }

        public void ApplySettings(TElSocketSettings Settings) => FSettings = Settings;

        public int AsyncConnect(int Timeout) => Connect(Timeout);

        public int AsyncConnectEx(int Timeout, TElSocket SecondarySocket, bool SecSend, bool SecRecv, TElSocketSecondaryEvent SecEvent)
        {
            var result = Connect(Timeout);
            if (result == 0 && SecondarySocket != null)
            {
                SecondarySocket.Connect(Timeout);
                SecEvent?.Invoke(this, SecondarySocket);
            }

            return result;
        }

        public int Bind() => Bind(false);

        public int Bind(bool Outgoing) => Bind(Outgoing, false);

        public int Bind(bool Outgoing, bool ReuseAddress)
        {
            FSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, ReuseAddress);
            FSocket.Bind(new IPEndPoint(IPAddress.Loopback, 0));
            return 0;
        }

        public bool CanAccept(int WaitTime) => FSocket.Poll(WaitTime * 1000, SelectMode.SelectRead);

        public bool CanReceive(int WaitTime) => FSocket.Poll(WaitTime * 1000, SelectMode.SelectRead) || (FDatagrams != null && FDatagrams.Poll(WaitTime * 1000, SelectMode.SelectRead));

        public bool CanSend(int WaitTime) => FSocket.Poll(WaitTime * 1000, SelectMode.SelectWrite);

        public void Close(bool Forced) => Close(Forced, 0);

        public void Close(bool Forced, int Timeout) => Close(Forced, Timeout, false);

        public void Close(bool Forced, int Timeout, bool Gradually)
        {
            FSocket.Close(Forced ? 0 : Timeout / 1000);
            FDatagrams?.Close();
        }

        public int Connect(int Timeout)
        {
            FConnecting = FSocket.ConnectAsync(FListening);
            return FConnecting.Wait(Timeout) && FSocket.Connected ? 0 : 1;
        }

        // Windows needs its socket library started and stopped: .NET does that itself
        public static void FinalizeWinSock()
        {
        }

        public string IPFromHost(string Host, bool UseIPv6) => Dns.GetHostAddresses(Host).First(a => a.AddressFamily == (UseIPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork)).ToString();

        public static void InitializeWinSock()
        {
        }

        public int Listen()
        {
            FSocket.Listen(10);
            FListening = (IPEndPoint)FSocket.LocalEndPoint;
            return 0;
        }

        public int Receive(ref byte[] Data, int DataLen, ref int Received)
        {
            if (Data == null || Data.Length < DataLen)
            {
                Data = new byte[DataLen];
            }

            Received = FSocket.Receive(Data, 0, DataLen, SocketFlags.None);
            return 0;
        }

        public int ReceiveFrom(ref byte[] Data, int DataLen, ref int Received, ref string RemoteAddress, ref ushort RemotePort)
        {
            if (Data == null || Data.Length < DataLen)
            {
                Data = new byte[DataLen];
            }

            EndPoint remote = new IPEndPoint(IPAddress.Any, 0);
            Received = Datagrams.ReceiveFrom(Data, 0, DataLen, SocketFlags.None, ref remote);
            RemoteAddress = ((IPEndPoint)remote).Address.ToString();
            RemotePort = (ushort)((IPEndPoint)remote).Port;
            return 0;
        }

        public int Send(byte[] Data, int Start, int Len, ref int Sent)
        {
            Sent = FSocket.Send(Data, Start, Len, SocketFlags.None);
            return 0;
        }

        public int SendTo(byte[] Data, int Start, int Len, ref int Sent, string RemoteAddress, ushort RemotePort)
        {
            Sent = Datagrams.SendTo(Data, Start, Len, SocketFlags.None, new IPEndPoint(IPAddress.Parse(RemoteAddress), RemotePort));
            return 0;
        }

        public void ShutdownSocket() => ShutdownSocket(TElShutdownDirection.sdSendAndReceive);

        public void ShutdownSocket(TElShutdownDirection Direction) => FSocket.Shutdown((SocketShutdown)Direction);

        // No SOCKS proxy talks here: the connection is accepted as it comes
        public void SocksAccept(int Timeout, TSBSocksAuthMethodChooseEvent OnAuthMethodChoose, TSBSocksAuthPasswordEvent OnAuthPassword, TSBSocksConnectEvent OnConnect, bool CloseConnectionOnError, bool ResolveAddress) => Accept(Timeout);

        public int StartAsyncConnect()
        {
            FConnecting = FSocket.ConnectAsync(FListening);
            return 0;
        }
    }
}

namespace SBPortKnock
{
    // Port knocking sends to the ports of its rules; no call sets a rule, so a knock sends nothing
    public class TElPortKnock
    {
        private string FConnectionAddress;
        private bool FClosing;

        public void Knock(string ConnectionAddress, bool KnockToClose)
        {
            FConnectionAddress = ConnectionAddress;
            FClosing = KnockToClose;
        }

        // A rule is a list of port:protocol, such as "1000:TCP,2000:UDP"
        public static bool TestRuleString(string RuleString) => Regex.IsMatch(RuleString ?? string.Empty, @"^\d{1,5}:(TCP|UDP)(,\d{1,5}:(TCP|UDP))*$", RegexOptions.IgnoreCase);
    }
}
