using System;
using System.Linq;
using ESRI.ArcGIS.ADF.CATIDs;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using FrameWork;
using System.Collections;
using ZenroZo.FrameWork;

namespace ZenroZo.DataExp
{
    /// <summary>
    /// The GUID and ProgId identify this tool in COM registration; changing them orphans the
    /// registered category entries.
    /// </summary>
    [Guid("85c368d1-1cf7-4f6f-b227-0ab250607c68")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("ZenroZo.DataExp.Exp2DwgTool")]
    public sealed class Exp2DwgTool : BaseTool
    {
        private IMapControlDefault m_pMapControl;
        private IHookHelper m_hookHelper;

        #region Component Category Registration

        [ComRegisterFunction()]
        [ComVisible(false)]
        static void RegisterFunction(Type registerType)
        {
            // Required for ArcGIS Component Category Registrar support
            ArcGISCategoryRegistration(registerType);
        }

        [ComUnregisterFunction()]
        [ComVisible(false)]
        static void UnregisterFunction(Type registerType)
        {
            // Required for ArcGIS Component Category Registrar support
            ArcGISCategoryUnregistration(registerType);
        }

        #region ArcGIS Component Category Registrar generated code
        /// <summary>
        /// Required method for ArcGIS Component Category registration -
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private static void ArcGISCategoryRegistration(Type registerType)
        {
            // Braces are doubled in the format string to produce literal braces around the GUID,
            // as the CLSID key requires.
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            ControlsCommands.Register(regKey);

        }
        /// <summary>
        /// Required method for ArcGIS Component Category unregistration -
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private static void ArcGISCategoryUnregistration(Type registerType)
        {
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            ControlsCommands.Unregister(regKey);

        }

        #endregion
        #endregion

        public Exp2DwgTool()
        {
            m_pMapControl = null;
            base.m_category = ""; //localizable text 
            base.m_caption = "";  //localizable text 
            base.m_message = "";  //localizable text 
            base.m_toolTip = "";  //localizable text 
            base.m_name = "";     //unique id, non-localizable (e.g. "MyCategory_MyTool")
            // A missing bitmap or cursor resource is only traced, so the tool is still created
            // without an icon or cursor.
            try
            {
                string bitmapResourceName = GetType().Name + ".bmp";
                base.m_bitmap = new Bitmap(GetType(), bitmapResourceName);
                m_cursor = new System.Windows.Forms.Cursor(GetType(), GetType().Name + ".cur");
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message, "Invalid Bitmap");
            }
        }

        #region Overriden Class Methods

        /// <summary>
        /// Occurs when this tool is created
        /// </summary>
        /// <param name="hook">Instance of the application</param>
        public override void OnCreate(object hook)
        {
            if (m_hookHelper == null)
                m_hookHelper = new HookHelperClass();
            m_hookHelper.Hook = hook;
            m_pMapControl = hook as IMapControlDefault;
        }

        /// <summary>
        /// Occurs when this tool is clicked
        /// </summary>
        public override void OnClick()
        {
            Global.OutputMessage(this, "自定义范围输出：在目标区域，绘制多边形，进行数据输出");
            // Checked compares against this shared name, so another tool that sets CheckButtonName
            // unchecks this one.
            Global.CheckButtonName = "Exp2DwgTool";
        }

        public override bool Checked
        {
            get
            {
                if (Global.CheckButtonName == "Exp2DwgTool")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Occurs when the user calls Down on the left mouse button
        /// </summary>
        /// <param name="Button">left=1,middle=2,right=4</param>
        /// <param name="Shift">Shift=1,Ctrl=2,Alt=4</param>
        /// <param name="X">in device units</param>
        /// <param name="Y">in device units</param>
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            // Only the left button starts drawing a polygon.
            if (Button == 1)
            {
                if (m_pMapControl != null)
                {
                    // TrackPolygon blocks until the polygon is finished and gives null when
                    // drawing is cancelled.
                    IGeometry pGeo = m_pMapControl.TrackPolygon();

                    if (pGeo != null)
                    {
                        // The map's spatial reference is assigned so the intersection and area are
                        // computed in the map's frame.
                        pGeo.SpatialReference = m_pMapControl.Map.SpatialReference;
                        try
                        {
                            //范围和裁切数据交区域，以交区域为范围输出数据
                            IGeometry pRelGeometry = null;
                            // With a clip geometry set, only the part of the drawn polygon inside
                            // it is exported; a polygon outside the clip gives an empty range.
                            IGeometry pClipGeo = m_pMapControl.Map.ClipGeometry;
                            if (pClipGeo != null)
                            {
                                ITopologicalOperator pTopolpogcal = (ITopologicalOperator)pClipGeo;
                                pRelGeometry = pTopolpogcal.Intersect(pGeo, esriGeometryDimension.esriGeometry2Dimension);
                            }
                            else
                            {
                                pRelGeometry = pGeo;
                            }

                            // Area is taken from the drawn polygon, not from the intersection, so
                            // it can exceed the exported range.
                            ComExpClass.m_Area = ((IArea)pGeo).Area;

                            FrmLayerConfig2 frmLayerNetExp = new FrmLayerConfig2(true);
                            frmLayerNetExp.Owner = Global.SysMainFrm;
                            frmLayerNetExp.isUpdate = true;
                            ArrayList arrLayer = null;
                            bool isCutFeature = false;

                            frmLayerNetExp.m_pMap = this.m_pMapControl.Map;
                            if (DialogResult.OK == frmLayerNetExp.ShowDialog())
                            {
                                arrLayer = frmLayerNetExp.m_arrCheckFtrLyr;
                                isCutFeature = frmLayerNetExp.IsCutFeature;
                            }
                            else
                                return;
                            ExpFactory ef = new ExpFactory();
                            ExpFather e = ef.CreateExp("CAD");
                            e.m_DwgType = DwgType.FirstDwg;

                            // Unlike the sheet export, this drawn-range export includes extended
                            // data.
                            e.NeedExpXdata = true;

                            e.IsCutMap = isCutFeature;
                            e.IsTS = false;
                            e.ExpChiField = frmLayerNetExp.ExpChiField;
                            e.ExpLaber = frmLayerNetExp.ExpLaber;

                            e.ExportData(arrLayer, pRelGeometry, "", "");
                        }
                        catch (System.Exception ex)
                        {
                            // Errors from the dialog or the export are shown to the user instead
                            // of propagating into the map control.
                            DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
                        }
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Occurs when the user moves the mouse
        /// </summary>
        /// <param name="Button">left=1,middle=2,right=4</param>
        /// <param name="Shift">Shift=1,Ctrl=2,Alt=4</param>
        /// <param name="X">in device units</param>
        /// <param name="Y">in device units</param>
        public override void OnMouseMove(int Button, int Shift, int X, int Y)
        {
        }
        /// <summary>
        /// Occurs when the user calls Up on the left mouse button
        /// </summary>
        /// <param name="Button">left=1,middle=2,right=4</param>
        /// <param name="Shift">Shift=1,Ctrl=2,Alt=4</param>
        /// <param name="X">in device units</param>
        /// <param name="Y">in device units</param>
        public override void OnMouseUp(int Button, int Shift, int X, int Y)
        {

        }
        #endregion



    }
}
