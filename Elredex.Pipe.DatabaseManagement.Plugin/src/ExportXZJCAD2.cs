/*
 * Exports feature layers chosen in the CAD export settings to a CAD drawing without extended data.
 * OnCreate stores the map control from the hook. OnClick reads Global.SCSZ, builds a layer list
 * from the flags of the first selected CAD entry, and hands the list to the "CAD" exporter with
 * NeedExpXdata off. It then calls ExportData, which gets no map control, and shows a maintenance
 * dialog. The COM register and unregister functions add or remove the class in the ArcGIS controls
 * command category.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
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
    /// Summary description for ExportXZJCAD2.
    /// </summary>
    [Guid("56b3780a-b31a-4ed3-a85c-1c4e6a3bb523")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("ZenroZo.DataExp.ExpCurSelected2NoXdataInfoDwgCommand")]
    public sealed partial class ExportXZJCAD2 : BaseCommand
    {
        /// <summary>
        /// Created on the first non-null hook and reused afterwards; each OnCreate points it at the
        /// new hook.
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
            // The escaped braces wrap the class GUID, giving
            // HKEY_CLASSES_ROOT\CLSID\{56b3780a-b31a-4ed3-a85c-1c4e6a3bb523}.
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


        public ExportXZJCAD2()
        {
            // Null until OnCreate gets a map control, and OnClick checks it before doing any work.
            m_pMapControl = null;

            m_category = ""; //localizable text 
            m_caption = "导出CAD文件";//localizable text 

            m_message = "";//localizable text
            m_toolTip = "";//localizable text 
            m_name = "ExportXZJCAD2";   //unique id, non-localizable (e.g. "MyCategory_MyCommand")

            try
            {
                // Loads the embedded resource ExportXZJCAD2.bmp. If it fails, the message is
                // traced and construction continues without an icon.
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
            // With a null hook nothing is stored, and the command stays inert.
            if (hook == null)
                return;

            if (m_hookHelper == null)
                m_hookHelper = new HookHelperClass();

            m_hookHelper.Hook = hook;
            // A hook of any other type gives null here, so clicks do nothing.
            m_pMapControl = hook as IMapControlDefault;
        }

        /// <summary>
        /// Occurs when this command is clicked
        /// </summary>
        public override void OnClick()
        {
            Global.OutputMessage(this, "选择集输出：输出地图上所有选中的数据");
            if (m_pMapControl != null)
            {
                try
                {
                    IFeatureLayer iFeatureLayer = null;
                    ArrayList arr = new ArrayList();
                    // The loop stops at the first entry of CADLIST[0] whose SFXZ is true. If no
                    // entry is selected, an empty list is passed to the exporter.
                    for (int i = 0; i < Global.SCSZ.CADLIST[0].CADXX.Count; i++)
                    {
                        if (Global.SCSZ.CADLIST[0].CADXX[i].SFXZ)
                        {
                            // Reflection treats the property names of the entry's first TCLIST
                            // item as layer names. A property is chosen when its value, lowercased
                            // as text, is "true"; for example, a bool True becomes "true". A null
                            // value throws and is reported by the catch.
                            PropertyInfo[] p = Global.SCSZ.CADLIST[0].CADXX[i].TCLIST[0].GetType().GetProperties();
                            foreach (PropertyInfo pro in p)
                            {
                                if (pro.GetValue(Global.SCSZ.CADLIST[0].CADXX[i].TCLIST[0], null).ToString().ToLower() == "true")
                                {
                                    iFeatureLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(pro.Name, m_pMapControl.Map);
                                    // One list item is added per true flag, in the order the
                                    // properties are returned.
                                    arr.Add(iFeatureLayer);
                                }
                            }
                            break;
                        }
                    }

                    ExpFactory o_ExpFactory = new ExpFactory();
                    ExpFather o_ExpFather = o_ExpFactory.CreateExp("CAD");
                    o_ExpFather.m_DwgType = DwgType.CURMAP;
                    // Extended data is switched off for this export; the other settings give no
                    // clipping and Chinese field names and labels.
                    o_ExpFather.NeedExpXdata = false;
                    o_ExpFather.IsCutMap = false;
                    o_ExpFather.IsTS = false;
                    o_ExpFather.ExpChiField = true;
                    o_ExpFather.ExpLaber = true;
                    // The exporter is called with null and blank strings for its extra arguments,
                    // and the map control is not passed.
                    o_ExpFather.ExportData(arr, null, "","");

                    Elredex.Pipe.BusinessModules.frmInfoMaintenance fInfo = new Elredex.Pipe.BusinessModules.frmInfoMaintenance();
                    // The dialog is modal, so the shared counter is reset to zero only after it is
                    // closed.
                    fInfo.ShowDialog();
                    Global.leng = 0;
                }
                catch (Exception ex)
                {
                    // Any failure in the settings lookup or the export ends here as a message box.
                    DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
                }
            }
        }

        #endregion
    }
}
