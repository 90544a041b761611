/*
 * Connects a telnet control to the host and port given on the command line, sends each
 * standard-input line, then calls Config and disconnects.
 */
using System;
using TELNETXLib;

// Usage: Example HOST PORT [PROTTYPE]. Sends each line of standard input, ended with "\r\n".
class Program
{
    static void Main(string[] args)
    {
        TelnetCtl telnet = new TelnetCtl();
        telnet.HostName = args[0];
        // Fewer than two arguments, or a non-numeric port, throws before any connection.
        telnet.Port = int.Parse(args[1]);
        if (args.Length > 2)
        {
            // Enum.Parse matches member names case-sensitively and throws when none match.
            telnet.PROTTYPE = (PROTTYPE)Enum.Parse(typeof(PROTTYPE), args[2]);
        }
        telnet.Connect();
        Console.WriteLine("IsConnected: " + telnet.IsConnected);
        string line;
        // ReadLine returns null at end of input, ending the loop.
        while ((line = Console.ReadLine()) != null)
        {
            telnet.Send(line + "\r\n");
        }
        telnet.Config();
        telnet.Disconnect();
        Console.WriteLine("IsConnected: " + telnet.IsConnected);
    }
}
