/*
 * Drives the telnet control against a loopback TcpListener. One test sends two strings,
 * disconnects, and checks the accepted socket received their concatenation decoded as UTF-8. The
 * other checks that Connect throws COMException and leaves IsConnected at 0 for an empty host or a
 * closed port.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using TELNETXLib;
using Xunit;

// Runs against the stand-in in stubs/, found through LD_LIBRARY_PATH (README.md).
public class TelnetCtlTests
{
    /// <summary>
    /// Port 0 lets the system pick a free port, which LocalEndpoint reports only after Start.
    /// </summary>
    static int FreeLoopbackPort(TcpListener listener)
    {
        listener.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    [Fact]
    public void SessionDeliversSentTextUnchangedUntilDisconnect()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        TelnetCtl telnet = new TelnetCtl();
        telnet.HostName = "127.0.0.1";
        telnet.Port = FreeLoopbackPort(listener);
        telnet.PROTTYPE = PROTTYPE.PROT_TELNET;
        Assert.Equal("127.0.0.1", telnet.HostName);
        Assert.Equal(((IPEndPoint)listener.LocalEndpoint).Port, telnet.Port);
        Assert.Equal(PROTTYPE.PROT_TELNET, telnet.PROTTYPE);

        telnet.Connect();
        Assert.Equal(1, telnet.IsConnected);
        using (TcpClient server = listener.AcceptTcpClient())
        {
            listener.Stop();
            // ReadToEnd returns only once Disconnect closes the socket; the timeout stops a
            // missing close from hanging the test.
            server.ReceiveTimeout = 5000;
            telnet.Send("ls -l");
            telnet.Send("\r\nexit \u00e9");
            telnet.Disconnect();
            Assert.Equal(0, telnet.IsConnected);
            Assert.Equal("ls -l\r\nexit \u00e9", new StreamReader(server.GetStream(), Encoding.UTF8).ReadToEnd());
        }
    }

    [Fact]
    public void ConnectFailsWithoutHostNameOrListener()
    {
        TelnetCtl telnet = new TelnetCtl();
        telnet.HostName = "";
        Assert.Throws<COMException>(() => telnet.Connect());
        Assert.Equal(0, telnet.IsConnected);

        var listener = new TcpListener(IPAddress.Loopback, 0);
        telnet.HostName = "127.0.0.1";
        telnet.Port = FreeLoopbackPort(listener);
        // Stopping the listener leaves nothing on that port, so the connect is refused.
        listener.Stop();
        Assert.Throws<COMException>(() => telnet.Connect());
        Assert.Equal(0, telnet.IsConnected);
    }
}
