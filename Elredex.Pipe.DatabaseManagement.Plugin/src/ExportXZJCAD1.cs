/*
 * Exports feature layers chosen in the CAD export settings to a CAD drawing, with extended data.
 * OnCreate stores the map control from the hook. OnClick reads Global.SCSZ and turns the flags of
 * the first selected CAD entry into a list of layers, looked up in the map by property name. It
 * hands that list to the "CAD" exporter from ExpFactory and then shows a maintenance dialog. The
 * COM register and unregister functions add or remove the class in the ArcGIS controls command
 * category.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Reflection;
using System.Collections;

using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;

using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;

using ZenroZo.DataExp;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// Summary description for ExportXZJCAD1.
    /// </summary>
    [Guid("eb5ddc69-b5bf-46e7-a6aa-e9a05ca9ad70")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("ZenroZo.DataExp.ExpCurSelected2DwgCommand")]
    public sealed partial class ExportXZJCAD1 : BaseCommand
    {
        /// <summary>
        /// Created once and pointed at each new hook in OnCreate.
        /// </summary>
        private IHookHelper m_hookHelper;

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
            // The doubled braces in the format string are literal braces, so the key becomes
            // HKEY_CLASSES_ROOT\CLSID\{eb5ddc69-b5bf-46e7-a6aa-e9a05ca9ad70} for this class.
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


        public ExportXZJCAD1()
        {
            // Stays null until OnCreate receives a map control hook. OnClick does nothing while it
            // is null.
            m_pMapControl = null;

            m_category = ""; //localizable text 
            m_caption = "导出CAD文件";//localizable text 

            m_message = "";//localizable text
            m_toolTip = "";//localizable text 
            m_name = "ExportXZJCAD1";   //unique id, non-localizable (e.g. "MyCategory_MyCommand")

            try
            {
                // The icon is an embedded resource named after the type, here ExportXZJCAD1.bmp.
                // If it cannot be loaded, the error goes to trace output and the command has no
                // image.
                string bitmapName = this.GetType().Name + ".bmp";
                m_bitmap = new Bitmap(this.GetType(), bitmapName);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message, "Invalid Bitmap");
            }
        }


        #region Overridden Class Methods

        /// <summary>
        /// Occurs when this command is created
        /// </summary>
        /// <param name="hook">Instance of the application</param>
        public override void OnCreate(object hook)
        {
            // A null hook returns before anything is set, so the map control stays null and clicks
            // do nothing.
            if (hook == null)
                return;

            if (m_hookHelper == null)
                m_hookHelper = new HookHelperClass();

            m_hookHelper.Hook = hook;
            // The as cast gives null for a hook that is not a map control, which has the same
            // effect as a null hook.
            m_pMapControl = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "选择集输出：输出地图上所有选中的数据");
            if (m_pMapControl != null)
            {
                try
                {
                    IFeatureLayer iFeatureLayer=null;
                    ArrayList arr=new ArrayList();
                    // Only CADLIST[0] is read. Entries are scanned in order, and the break after
                    // the first entry with SFXZ set means later selected entries are ignored. If
                    // no entry is selected, the list stays empty and the export still runs with
                    // it.
                    for (int i=0;i<Global.SCSZ.CADLIST[0].CADXX.Count;i++)
                    {
                        if (Global.SCSZ.CADLIST[0].CADXX[i].SFXZ)
                        {
                            // Each public property of the entry's first TCLIST item acts as a
                            // layer flag: its name is used as the layer name, and its value, as
                            // lowercase text, must equal "true". For example, a bool holding True
                            // gives "True", then "true", and the layer is added. A property whose
                            // value is null throws on ToString and ends in the catch below.
                            PropertyInfo[] p = Global.SCSZ.CADLIST[0].CADXX[i].TCLIST[0].GetType().GetProperties();
                            foreach (PropertyInfo pro in p)
                            {
                                if (pro.GetValue(Global.SCSZ.CADLIST[0].CADXX[i].TCLIST[0], null).ToString().ToLower() == "true")
                                {
                                    iFeatureLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(pro.Name, m_pMapControl.Map);
                                    // The lookup result is added as returned, one item per true
                                    // flag, in property order.
                                    arr.Add(iFeatureLayer);
                                }
                            }
                            break;
                        }
                    }

                    ExpFactory o_ExpFactory = new ExpFactory();
                    // These settings fix this command's output: extended data on, current-map
                    // drawing type, no clipping, and Chinese field names and labels exported.
                    ExpFather o_ExpFather = o_ExpFactory.CreateExp("CAD");
                    o_ExpFather.m_DwgType = DwgType.CURMAP;
                    o_ExpFather.NeedExpXdata = true;
                    o_ExpFather.IsCutMap = false;
                    o_ExpFather.IsTS = false;
                    o_ExpFather.ExpChiField = true;
                    o_ExpFather.ExpLaber = true;
                    o_ExpFather.ExportData2(arr, "", "", m_pMapControl);

                    Elredex.Pipe.BusinessModules.frmInfoMaintenance fInfo = new Elredex.Pipe.BusinessModules.frmInfoMaintenance();
                    // The dialog is modal, so Global.leng is reset only after the user closes it.
                    fInfo.ShowDialog();
                    Global.leng = 0;
                }
                catch (Exception ex)
                {
                    // Any exception from reading the settings, looking up layers or exporting is
                    // shown in a message box and not passed on.
                    DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
                }
            }
        }

        #endregion
    }
}
