/*
 * Lets Windows Forms code host a COM scene control and use it like a .NET control. AxHost creates
 * the COM object from the CLSID, and AttachInterfaces stores its IDCISimpleScene interface in ocx.
 * Every property and method then checks ocx and passes the call straight to it. Events travel the
 * other way: CreateSink registers a multicaster as the COM sink, the control calls its
 * SelectObject, and the multicaster wraps the arguments and hands them to RaiseOnSelectObject,
 * which invokes the subscribed handlers. CreateSink builds its cookie from ocx, so it depends on
 * AttachInterfaces having run first, and DetachSink later disconnects that cookie.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxSIMPLESCENECONTROLLib {
    /// <summary>
    ///简单场景处理
    /// </summary>
    [DefaultEvent("SelectObject")]    
    [DesignTimeVisible(true)]
    [AxHost.ClsidAttribute("{39f54716-7b35-4d49-9fd8-d50f3195617a}")]    
    public class AxMELVATIASimpleScene : AxHost {
        
        /// <summary>
        ///简单场景处理
        /// </summary>
        private SIMPLESCENECONTROLLib.IDCISimpleScene ocx;
        
        /// <summary>
        /// Sink object that CreateSink passes to the connection point; it keeps a reference back to
        /// this host so it can raise SelectObject here.
        /// </summary>
        private AxMELVATIASimpleSceneEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Connection returned when the sink is advised; if CreateSink failed it stays null, and
        /// the catch in DetachSink absorbs the exception that Disconnect then throws.
        /// </summary>
        private ConnectionPointCookie cookie;
        
        /// <summary>
        /// Combined delegate of all SelectObject subscribers; it is null while nobody is
        /// subscribed, which RaiseOnSelectObject checks for.
        /// </summary>
        private _IDCISimpleSceneEvents_SelectObjectEventHandler SelectObjectEvent;
        
        /// <summary>
        /// Passes the same CLSID as the class attribute so AxHost can create the COM control; ocx
        /// remains null until AttachInterfaces runs.
        /// </summary>
        public AxMELVATIASimpleScene() : 
                base("39f54716-7b35-4d49-9fd8-d50f3195617a") {
        }
        
        /// <summary>
        ///范围
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [DispId(3)]
        public virtual SIMPLESCENECONTROLLib.Envelope Extent {
            // Hidden serialization keeps the designer from writing this value into generated code,
            // since it exists only on a live control.
            get {
                // ocx is null until the COM control is created and attached, so this and every
                // later guard throws InvalidActiveXStateException, naming the member and the kind
                // of access.
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Extent", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Extent;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Extent", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Extent = value;
            }
        }
        
        /// <summary>
        ///绘制刻度
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [DispId(13)]
        public virtual bool IsDrawUnitAxes {
            // Reads and writes the flag on the COM control with the same null guard; nothing is
            // cached on the .NET side.
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("IsDrawUnitAxes", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IsDrawUnitAxes;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("IsDrawUnitAxes", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.IsDrawUnitAxes = value;
            }
        }
        
        /// <summary>
        ///选择对象响应。
        /// </summary>
        public event _IDCISimpleSceneEvents_SelectObjectEventHandler SelectObject {
            // Synchronized locks the instance, so concurrent subscribe and unsubscribe calls
            // cannot lose each other's update to the combined delegate; Combine with a null field
            // simply yields the new handler.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.SelectObjectEvent = ((_IDCISimpleSceneEvents_SelectObjectEventHandler)(System.Delegate.Combine(this.SelectObjectEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.SelectObjectEvent = ((_IDCISimpleSceneEvents_SelectObjectEventHandler)(System.Delegate.Remove(this.SelectObjectEvent, value)));
            }
        }
        
        /// <summary>
        ///启用OpenGL
        /// </summary>
        public virtual void InitializeOpenGL() {
            // Passes through to the control's OpenGL setup with no extra state kept here.
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("InitializeOpenGL", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.InitializeOpenGL();
        }
        
        /// <summary>
        ///添加点元素
        /// </summary>
        public virtual void AddPointElement(string layerName, int objectID, string pointID, float[] vertex, float[] color, float size, bool visible) {
            // The arrays and values reach the COM call unchanged; their lengths and ranges are not
            // checked on this side.
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AddPointElement", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddPointElement(layerName, objectID, pointID, vertex, color, size, visible);
        }
        
        /// <summary>
        ///清除点元素
        /// </summary>
        public virtual void ClearPointElement() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ClearPointElement", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ClearPointElement();
        }
        
        /// <summary>
        ///添加线元素
        /// </summary>
        public virtual void AddLineElement(string layerName, int objectID, string pointLayerName, string startPointID, string endPointID, float[] color, float width, float height, bool visible) {
            // The line identifies its endpoints by a point layer name and two point IDs, the same
            // kind of identifiers that AddPointElement takes, rather than by coordinates.
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AddLineElement", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddLineElement(layerName, objectID, pointLayerName, startPointID, endPointID, color, width, height, visible);
        }
        
        /// <summary>
        ///刷新
        /// </summary>
        public virtual void Refresh() {
            // Declared without override, so it hides Control.Refresh: only calls made through a
            // reference typed as this class reach the COM control's Refresh.
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("Refresh", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Refresh();
        }
        
        /// <summary>
        ///清除线元素
        /// </summary>
        public virtual void ClearLineElement() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ClearLineElement", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ClearLineElement();
        }
        
        /// <summary>
        ///添加井元素
        /// </summary>
        public virtual void AddWellElement(string layerName, int objectID, float[] bottomVertex, float[] color, float deep, float size, string subName, bool visible) {
            // Passes the well's bottom vertex, depth, size and sub name to the control unchanged.
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AddWellElement", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddWellElement(layerName, objectID, bottomVertex, color, deep, size, subName, visible);
        }
        
        /// <summary>
        ///清除井元素
        /// </summary>
        public virtual void ClearWellElement() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ClearWellElement", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ClearWellElement();
        }
        
        /// <summary>
        ///设置图层可见
        /// </summary>
        public virtual void SetLayerVisible(string layerName, bool visible) {
            // Visibility is addressed by layer name; what happens with an unknown name is left to
            // the COM control.
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetLayerVisible", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetLayerVisible(layerName, visible);
        }
        
        /// <summary>
        ///计算Z的值。
        /// </summary>
        public virtual void CaculateZ() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CaculateZ", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CaculateZ();
        }
        
        /// <summary>
        ///设置井可见
        /// </summary>
        public virtual void SetWellVisible(string subName, bool visible) {
            // Addresses wells by the sub name given to AddWellElement rather than by layer.
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetWellVisible", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetWellVisible(subName, visible);
        }
        
        /// <summary>
        ///放大
        /// </summary>
        public virtual void ZoomIn() {
            // Zoom steps are carried out entirely inside the COM control; this wrapper keeps no
            // zoom level.
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ZoomIn", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ZoomIn();
        }
        
        /// <summary>
        ///缩小
        /// </summary>
        public virtual void ZoomOut() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ZoomOut", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ZoomOut();
        }
        
        /// <summary>
        ///设置图层颜色
        /// </summary>
        public virtual void SetLayerColor(string layerName, float r, float g, float b) {
            // Unlike the Add methods, which take color arrays, the colour here is passed as three
            // separate float components.
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetLayerColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetLayerColor(layerName, r, g, b);
        }
        
        /// <summary>
        /// Exceptions are swallowed, so if the sink cannot be set up the control still works but
        /// SelectObject is never raised.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxMELVATIASimpleSceneEventMulticaster(this);
                // The cookie finds the _IDCISimpleSceneEvents connection point on ocx and advises
                // the multicaster, so the COM control's event calls land in its methods.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(SIMPLESCENECONTROLLib._IDCISimpleSceneEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Stops event delivery by disconnecting the cookie; any failure, including a null cookie,
        /// is ignored.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// If GetOcx fails or the object lacks IDCISimpleScene, the exception is swallowed and ocx
        /// stays null, so every member then throws InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((SIMPLESCENECONTROLLib.IDCISimpleScene)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Called only by the multicaster; with no subscribers the event is dropped silently.
        /// </summary>
        internal void RaiseOnSelectObject(object sender, _IDCISimpleSceneEvents_SelectObjectEvent e) {
            if ((this.SelectObjectEvent != null)) {
                this.SelectObjectEvent(sender, e);
            }
        }
    }

    /// <summary>
    /// Carries the selected object's layer name and ID to handlers as public fields; it does not
    /// derive from EventArgs.
    /// </summary>
    public class _IDCISimpleSceneEvents_SelectObjectEvent {
        
        /// <summary>
        ///图层名称
        /// </summary>
        public string layerName;
        
        /// <summary>
        ///对象ID
        /// </summary>
        public int objectID;

        public _IDCISimpleSceneEvents_SelectObjectEvent(string layerName, int objectID) {
            this.layerName = layerName;
            this.objectID = objectID;
        }
    }

    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class AxMELVATIASimpleSceneEventMulticaster : SIMPLESCENECONTROLLib._IDCISimpleSceneEvents {
        
        /// <summary>
        /// Host whose RaiseOnSelectObject receives every event this sink gets.
        /// </summary>
        private AxMELVATIASimpleScene parent;
        
        public AxMELVATIASimpleSceneEventMulticaster(AxMELVATIASimpleScene parent) {
            this.parent = parent;
        }
        
        /// <summary>
        /// Invoked by the COM control through the connection point; for example, a selection
        /// reported as layer "wells" with ID 7 reaches handlers with sender set to the host,
        /// e.layerName = "wells" and e.objectID = 7.
        /// </summary>
        public virtual void SelectObject(string layerName, int objectID) {
            _IDCISimpleSceneEvents_SelectObjectEvent e = new _IDCISimpleSceneEvents_SelectObjectEvent(layerName, objectID);
            this.parent.RaiseOnSelectObject(this.parent, e);
        }
    }

    /// <summary>
    /// Signature every SelectObject handler must match; sender is the AxMELVATIASimpleScene
    /// instance.
    /// </summary>
    public delegate void _IDCISimpleSceneEvents_SelectObjectEventHandler(object sender, _IDCISimpleSceneEvents_SelectObjectEvent e);
}
