/*
 * Checks that each property getter, setter and method of the ActiveX wrapper throws
 * AxHost.InvalidActiveXStateException on a control that was constructed but never created as a
 * window or sited on a form.
 */
using System;
using System.Windows.Forms;
using AxTELNETXLib;
using TELNETXLib;
using Xunit;

public class AxTelnetCtlTests
{
    [Fact]
    public void EveryMemberThrowsWhileTheControlIsNotLive()
    {
        using (var control = new AxTelnetCtl())
        {
            // Wrapping each access in a delegate lets one loop check getters, setters and methods
            // alike; getters assign to an unused local.
            var calls = new Action[]
            {
                () => { var v = control.HostName; }, () => control.HostName = "localhost",
                () => { var v = control.Port; }, () => control.Port = 23,
                () => { var v = control.PROTTYPE; }, () => control.PROTTYPE = PROTTYPE.PROT_TELNET,
                () => { var v = control.IsConnected; },
                control.Connect, control.Disconnect, control.Config, () => control.Send("ls\r\n"),
            };
            foreach (var call in calls)
            {
                Assert.Throws<AxHost.InvalidActiveXStateException>(call);
            }
        }
    }
}
