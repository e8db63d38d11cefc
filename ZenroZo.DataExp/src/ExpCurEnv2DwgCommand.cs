/*
 * Exports the checked layers inside the map's clip geometry through the CAD exporter built by
 * ExpFactory, and registers itself as a COM command in the ArcGIS controls command category.
 * OnCreate keeps the hook as a map control. OnClick requires the clip geometry to be a polygon,
 * asks for confirmation when its area is large, simplifies it, and lets the user choose layers and
 * options in FrmLayerConfig2. It then calls ExportData with that region. Any exception from
 * simplifying, the dialog or the export is shown in a message box instead of being raised.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DCIWindows;

using ZenroZo.FrameWork;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using DevExpress.XtraEditors;

using ESRI.ArcGIS.ADF.CATIDs;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Elredex.GIS.Desktop.Utility;
using ESRI.ArcGIS.Output;
using System.Drawing;

namespace ZenroZo.DataExp
{
    /// <summary>
    /// DGI_DWG其他元素导出
    /// </summary>
    [Guid("809b7c4f-749e-41af-9b5c-a9222f031d7e")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("ZenroZo.DataExp.ExpCurEnv2DwgCommand")]
    public sealed class ExpCurEnv2DwgCommand : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        private IHookHelper m_hookHelper = null;
        private IMapControlDefault m_pMapControl = null;
        #region COM Registration Function(s)
        /// <summary>
        /// Runs when the assembly is registered for COM and adds this class's CLSID to the ArcGIS
        /// controls command category; the matching unregister function below removes it.
        /// </summary>
        [ComRegisterFunction()]
        [ComVisible(false)]
        static void RegisterFunction(System.Type registerType)
        {
            // Required for ArcGIS Component Category Registrar support
            ArcGISCategoryRegistration(registerType);
        }

        [ComVisible(false)]
        [ComUnregisterFunction()]
        static void UnregisterFunction(System.Type registerType)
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
            // The doubled braces produce literal braces, so for this class the key reads
            // HKEY_CLASSES_ROOT\CLSID\{809b7c4f-749e-41af-9b5c-a9222f031d7e}.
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

        public ExpCurEnv2DwgCommand()
        {
            // The command sets no caption, category, message, tooltip or name text of its own.
            base.m_category = ""; //localizable text 
            base.m_caption = "";  //localizable text
            base.m_message = "";  //localizable text
            base.m_toolTip = "";  //localizable text
            base.m_name = "";   //unique id, non-localizable (e.g. "MyCategory_MyCommand")

            try
            {
                // The image is looked up as an embedded resource named after the class,
                // ExpCurEnv2DwgCommand.bmp. If that lookup throws, the error is only traced and
                // the command is created without a bitmap.
                string bitmapResourceName = GetType().Name + ".bmp";
                base.m_bitmap = new Bitmap(GetType(), bitmapResourceName);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message, "Invalid Bitmap");
            }
    
        }

       

        #region Overridden Class Methods

        /// <summary>
        /// Occurs when this command is created
        /// </summary>
        /// <param name="hook">Instance of the application</param>
        public override void OnCreate(object hook)
        {
            // A null hook leaves both the hook helper and the map control unset.
            if (hook == null)
                return;

            if (m_hookHelper == null)
                m_hookHelper = new HookHelperClass();

            m_hookHelper.Hook = hook;
            // Only a map control hook gives m_pMapControl a value; with any other hook, OnClick
            // logs its message and does nothing more.
            m_pMapControl = hook as IMapControlDefault;
        }

        /// <summary>
        /// Occurs when this command is clicked
        /// </summary>
        public override void OnClick()
        {
            Global.OutputMessage(this, "调图范围输出：输出当前调图范围内的所有数据");
            if (m_pMapControl != null)
            {
                IGeometry geo = m_pMapControl.Map.ClipGeometry;
                // A null or non-polygon clip geometry goes to the else branch, which warns that no
                // clip range has been set.
                if (geo != null && geo is IPolygon)
                {
                    // The clip geometry takes the map's spatial reference, so the area check and
                    // the export work in the map's coordinate units.
                    geo.SpatialReference = m_pMapControl.Map.SpatialReference;
                    // The area is measured in the map's units. For example, a 12,000 by 10,000
                    // region gives 120,000,000, which is above the limit, so the user must
                    // confirm, and answering No ends the command.
                    if (((IArea)geo).Area > 100000000)
                    {
                        if (DevExpress.XtraEditors.XtraMessageBox.Show("当前调图范围面积超过100,000,000平方米，是否仍继续导出？这将需要较长时间！", "注意", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                        {
                            return;
                        }
                    }
                    // IsKnownSimple is cleared first so that Simplify really processes the clip
                    // polygon before it is used as the export region.
                    try
                    {
                        ((ITopologicalOperator2)geo).IsKnownSimple = false;
                        ((ITopologicalOperator2)geo).Simplify();
                        FrmLayerConfig2 formLayerCheck = new FrmLayerConfig2(true);
                        formLayerCheck.Owner = Global.SysMainFrm;
                        formLayerCheck.isUpdate = true;
                        bool isCutMap = false;
                        System.Collections.ArrayList altArray = null;
                        formLayerCheck.m_pMap = m_pMapControl.Map;
                        // Only OK supplies the checked layers and the cut option; any other result
                        // ends the command without exporting.
                        if (DialogResult.OK == formLayerCheck.ShowDialog())
                        {
                            altArray = formLayerCheck.m_arrCheckFtrLyr;
                            isCutMap = formLayerCheck.IsCutFeature;
                        }
                        else
                        {
                            return;
                        }
                        ExpFactory eClass = new ExpFactory();
                        ExpFather exfather = eClass.CreateExp("CAD");
                        exfather.m_DwgType = DwgType.FirstDwg;
                        exfather.NeedExpXdata = true;
                        exfather.IsCutMap = isCutMap;
                        exfather.IsTS = false;
                        exfather.ExpChiField = formLayerCheck.ExpChiField;
                        exfather.ExpLaber = formLayerCheck.ExpLaber;
                        // The simplified clip polygon is the export region, and both trailing
                        // string arguments are passed empty.
                        exfather.ExportData(altArray, geo, "", "");
                    }
                    catch (Exception e)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(e.Message);
                    }
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("未设置调图范围，操作无意义，不能开始导出!", "注意", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
        }
        #endregion
    }
}
