/*
 * Exports everything in the map's current clip area to a CAD drawing without extended data. The
 * class is a COM-visible ArcGIS command: its registration functions add or remove it under its
 * CLSID, OnCreate stores the hook, and OnClick does the work. OnClick requires the map's clip
 * geometry to be a polygon and asks for confirmation on large areas. It then simplifies the
 * polygon, lets the user pick layers and whether to cut features, and passes the polygon to a CAD
 * exporter. Cancelling either prompt stops without exporting.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Controls;
using DevExpress.XtraEditors;
using ZenroZo.FrameWork;

namespace ZenroZo.DataExp
{
    [ProgId("ZenroZo.DataExp.ExpCurEnv2NoXdataInfoDwgCommand")]
    [Guid("d789cc06-bdcd-46f5-9b0e-6b30f7b4322b")]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ExpCurEnv2NoXdataInfoDwgCommand : BaseCommand
    {
        private IMapControlDefault m_pMapControl;
        #region 注册或注销组件操作
        [ComRegisterFunctionAttribute]
        [ComVisible(false)]
        static void RegisterFunction(Type registerType)
        {
            ArcGISCategoryRegistration(registerType);
        }

        [ComUnregisterFunctionAttribute]
        [ComVisible(false)]
        static void UnregisterFunction(Type registerType)
        {
            ArcGISCategoryUnregistration(registerType);
        }


        /// <summary>
        /// The doubled braces in the format string emit literal braces around the type's GUID,
        /// which gives the HKEY_CLASSES_ROOT\CLSID\{guid} key form.
        /// </summary>
        private static void ArcGISCategoryRegistration(Type registerType)
        {
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            ControlsCommands.Register(regKey);
        }

        private static void ArcGISCategoryUnregistration(Type registerType)
        {
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            ControlsCommands.Unregister(regKey);
        }
        #endregion

        private IHookHelper m_hookHelper;

        public ExpCurEnv2NoXdataInfoDwgCommand()
        {
            m_pMapControl = null;
            m_category = "";   //localizable text 
            m_caption = "";  //localizable text
            m_message = "";   //localizable text 
            m_toolTip = "";  //localizable text 
            m_name = "";  //localizable text 
            try
            {
                // The bitmap is looked up as an embedded resource named after the class plus
                // ".bmp". If it cannot be loaded, the error is only traced and the command is
                // created without an image.
                string bitmapResourceName = GetType().Name + ".bmp";
                m_bitmap = new System.Drawing.Bitmap(GetType(), bitmapResourceName);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message, "Invalid Bitmap");
            }
        }

        public override void OnCreate(object hook)
        {
            if (hook == null)
                return;
            // The hook helper is created once and reused, so a repeated OnCreate only points it at
            // the new hook.
            if (m_hookHelper == null)
                m_hookHelper = new HookHelperClass();
            m_hookHelper.Hook = hook;
            m_pMapControl = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            #region 功能应用操作日志 （项目，功能名称，日期）
            Global.OutputMessage(this, "调图范围输出：输出当前调图范围内的所有数据");
            #endregion
            if (m_pMapControl != null)
            {
                IGeometry location = m_pMapControl.Map.ClipGeometry;
                if (location != null && location is IPolygon)
                {
                    location.SpatialReference = m_pMapControl.Map.SpatialReference;
                    // The polygon's area is compared in the map's units, after the spatial
                    // reference is copied from the map. For example, a 1,500 by 1,000 clip
                    // rectangle gives 1,500,000 and triggers the prompt, while a 900 by 1,000 one
                    // does not.
                    if (((IArea)location).Area > 1000000)
                    {
                        if (XtraMessageBox.Show("当前调图范围面积超过1,000,000平方米，是否仍继续导出？这将需要较长时间！", "注意", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            //不进行操作
                            return;
                        }
                    }
                    // Clearing IsKnownSimple makes Simplify re-check the polygon rather than rely
                    // on the flag. Any exception from this step, the dialog or the export is shown
                    // as a message instead of propagating.
                    try
                    {
                        ((ITopologicalOperator2)location).IsKnownSimple = false;
                        ((ITopologicalOperator2)location).Simplify();
                        FrmLayerConfig2 frmLayerConfig = new FrmLayerConfig2(true);
                        frmLayerConfig.Owner = Global.SysMainFrm;
                        frmLayerConfig.isUpdate = true;  //生成带更新间隔符的DWG
                        bool isCutFeature = false;
                        System.Collections.ArrayList arrLyr = null;
                        frmLayerConfig.m_pMap = m_pMapControl.Map;
                        if (DialogResult.OK == frmLayerConfig.ShowDialog())
                        {
                            arrLyr = frmLayerConfig.m_arrCheckFtrLyr;
                            isCutFeature = frmLayerConfig.IsCutFeature;
                        }
                        else
                            return;
                        #region 图层配置和导出
                        // Unlike the project export, this export writes no extended data, and
                        // clipping follows the dialog's cut-features choice. The last two
                        // arguments are passed empty here, whereas the project export passes its
                        // selected project.
                        ZenroZo.DataExp.ExpFactory fac = new ExpFactory();
                        ExpFather curExp = fac.CreateExp("CAD");
                        curExp.m_DwgType = DwgType.FirstDwg;
                        curExp.NeedExpXdata = false;
                        curExp.IsCutMap = isCutFeature;
                        curExp.IsTS = false;
                        curExp.ExpChiField = frmLayerConfig.ExpChiField;
                        curExp.ExpLaber = frmLayerConfig.ExpLaber;
                        curExp.ExportData(arrLyr, location, "", "");
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        XtraMessageBox.Show(ex.Message);
                    }
                }
                else
                {
                    XtraMessageBox.Show("未设置调图范围，操作无意义，不能开始导出!", "注意", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
    }
}
