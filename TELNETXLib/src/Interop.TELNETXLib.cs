/*
 * Declares the managed view of a COM Telnet control: the ITelnetCtl interface with host, port and
 * protocol settings and its Connect, Disconnect, Config, IsConnected and Send members, a protocol
 * enum, an empty events interface and the creatable class TelnetCtlClass. Managed code creates the
 * control through TelnetCtl or TelnetCtlClass and works through ITelnetCtl. No member has a
 * managed body, so the runtime forwards each call to the COM object.
 */
namespace TELNETXLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Implements the empty _ITelnetCtlEvents, so it carries no handlers; FHidden marks it as
    /// hidden in the type library.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _ITelnetCtlEvents_SinkHelper : _ITelnetCtlEvents
    {
        /// <summary>
        /// Public and mutable so that other code can store a value here; the constructor only
        /// starts it at zero.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Internal, so only code in this assembly can create a sink helper.
        /// </summary>
        internal _ITelnetCtlEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    /// <summary>
    /// No InterfaceType is given, so this is treated as dual. Early-bound calls use vtable slots in
    /// declaration order, with each property accessor taking its own slot, so members must not be
    /// reordered. Late-bound callers go by the DispId numbers, which must match the control's.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("06BA166C-A789-440E-97B5-16FCEA4C7D8A")]
    [ComImport]
    public interface ITelnetCtl
    {
        [DispId(1)]
        string HostName
        {
            // The string crosses as a BSTR in both directions; In on the setter means the value is
            // only passed to the control.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(2)]
        int Port
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        /// <summary>
        /// Named like its enum type; the value crosses COM as the enum's underlying integer.
        /// </summary>
        [DispId(3)]
        PROTTYPE PROTTYPE
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Connect();
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Disconnect();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(6)]
        void Config();
        [DispId(7)]
        int IsConnected
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        void Send([In, MarshalAs(UnmanagedType.BStr)] string pVal);
    }

    /// <summary>
    /// The control's events dispinterface; the control declares no events.
    /// </summary>
    [Guid("12F0BF7F-E349-49F3-A6DC-FB8B2DF4E268"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface _ITelnetCtlEvents
    {
    }

    /// <summary>
    /// ComEventInterface ties this interface to _ITelnetCtlEvents and its event provider;
    /// ComVisible false hides it from COM, and with no events it adds no members to TelnetCtl.
    /// </summary>
    [ComEventInterface(typeof(_ITelnetCtlEvents), typeof(_ITelnetCtlEvents_EventProvider)), ComVisible(false)]
    public interface _ITelnetCtlEvents_Event
    {
    }

    /// <summary>
    /// The coclass interface, so that callers can write new TelnetCtl().
    /// </summary>
    [Guid("06BA166C-A789-440E-97B5-16FCEA4C7D8A"), CoClass(typeof(TelnetCtlClass))]
    [ComImport]
    public interface TelnetCtl : ITelnetCtl, _ITelnetCtlEvents_Event
    {
    }

    /// <summary>
    /// No explicit values, so members run from 0 for PROT_RAW to 3 for PROT_SSH; the control
    /// receives these integers, so reordering or inserting members changes what each name sends.
    /// </summary>
    [Guid("C57F3680-07E0-4A0D-B4A2-99B957F3FE55")]
    public enum PROTTYPE
    {
        PROT_RAW,
        PROT_TELNET,
        PROT_RLOGIN,
        PROT_SSH
    }

    /// <summary>
    /// Creating it with new activates the COM class identified by this Guid. The source-interfaces
    /// string lists names separated by nulls and ends with a double null.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("847A7144-B8A2-44FD-97B7-FC972D9A2C0A"), ComSourceInterfaces("TELNETXLib._ITelnetCtlEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class TelnetCtlClass : ITelnetCtl, TelnetCtl, _ITelnetCtlEvents_Event
    {
        /// <summary>
        /// Each extern virtual member is routed by the runtime to the matching ITelnetCtl member on
        /// the COM object, under the same DispId.
        /// </summary>
        [DispId(1)]
        public virtual extern string HostName
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(2)]
        public virtual extern int Port
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        [DispId(3)]
        public virtual extern PROTTYPE PROTTYPE
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void Connect();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern void Disconnect();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern void Config();
        [DispId(7)]
        public virtual extern int IsConnected
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// pVal is passed in only, as a BSTR; a null string marshals as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        public virtual extern void Send([In, MarshalAs(UnmanagedType.BStr)] string pVal);
    }
}
