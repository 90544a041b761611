/*
 * Wraps a COM telnet control so a Windows Forms form can host it, passing each property and method
 * straight through to the control's interface. Once the control is created, AttachInterfaces
 * stores that interface in ocx. CreateSink then subscribes a multicaster to the control's event
 * interface, and DetachSink drops that subscription. Every member first checks that ocx is set, so
 * a call made before the control exists, or after casting it failed, raises
 * InvalidActiveXStateException instead of a null-reference error.
 */
#pragma warning disable 1591

namespace AxTELNETXLib {


    [System.ComponentModel.DesignTimeVisible(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{847a7144-b8a2-44fd-97b7-fc972d9a2c0a}")]
    public class AxTelnetCtl : System.Windows.Forms.AxHost {
        /// <summary>
        /// Set only by AttachInterfaces; stays null until the control is created, and also when the
        /// cast to ITelnetCtl fails.
        /// </summary>
        private TELNETXLib.ITelnetCtl ocx;
        /// <summary>
        /// Receives the control's COM events; created in CreateSink and kept alive here for as long
        /// as the connection lasts.
        /// </summary>
        private AxTelnetCtlEventMulticaster eventMulticaster;
        /// <summary>
        /// Holds the event subscription made in CreateSink so that DetachSink can undo it.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        public AxTelnetCtl() : 
                base("847a7144-b8a2-44fd-97b7-fc972d9a2c0a") {
        }

        /// <summary>
        /// The dispatch ID must match the member's ID on the COM interface, which here is 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string HostName {
            get {
                // The exception names the property and says whether a get or a set failed, so the
                // caller can tell which access happened too early.
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HostName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HostName;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HostName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.HostName = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual int Port {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Port", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Port;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Port", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Port = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual TELNETXLib.PROTTYPE PROTTYPE {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PROTTYPE", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PROTTYPE;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PROTTYPE", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PROTTYPE = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual int IsConnected {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsConnected", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IsConnected;
            }
        }

        public virtual void Connect() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Connect", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Connect();
        }

        public virtual void Disconnect() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Disconnect", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Disconnect();
        }

        public virtual void Config() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Config", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Config();
        }

        /// <summary>
        /// The string is passed unchanged to the control's Send; this wrapper adds no encoding or
        /// line ending.
        /// </summary>
        public virtual void Send(string pVal) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Send", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Send(pVal);
        }

        protected override void CreateSink() {
            try {
                // The multicaster gets this host so that it can raise events on the wrapper.
                this.eventMulticaster = new AxTelnetCtlEventMulticaster(this);
                // Subscribes through ocx, so this needs AttachInterfaces to have run first. Any
                // exception is absorbed, which leaves the form working but with no events.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(TELNETXLib._ITelnetCtlEvents));
            }
            catch (System.Exception) {
            }
        }

        protected override void DetachSink() {
            try {
                // A failure here, including one caused by the cookie never having been created, is
                // absorbed so that teardown can continue.
                this.cookie.Disconnect();
            }
            catch (System.Exception) {
            }
        }

        protected override void AttachInterfaces() {
            try {
                // If the created object does not implement ITelnetCtl, the cast fails, the
                // exception is absorbed, and ocx stays null.
                this.ocx = ((TELNETXLib.ITelnetCtl)(this.GetOcx()));
            }
            catch (System.Exception) {
            }
        }
    }
}
#pragma warning restore 1591
