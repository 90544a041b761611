/*
 * Implements _ITelnetCtlEvents in a class that keeps the AxTelnetCtl passed to its constructor.
 */
namespace AxTELNETXLib
{
    using System.Runtime.InteropServices;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using TELNETXLib;

    /// <summary>
    /// With ClassInterfaceType.None, COM generates no class interface, so COM sees this object only
    /// through the interfaces it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxTelnetCtlEventMulticaster : TELNETXLib._ITelnetCtlEvents
    {
        private AxTelnetCtl parent;

        public AxTelnetCtlEventMulticaster(AxTelnetCtl parent)
        {
            this.parent = parent;
        }
    }
}
