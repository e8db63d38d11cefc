/*
 * Map tool that exports the layers chosen in a drawing-settings table to a CAD file, limited to a
 * polygon the user draws. OnClick writes this tool's name into the shared Global.CheckButtonName,
 * and Checked compares against that value, so only the tool whose name is stored shows as pressed.
 * On a left-button press, OnMouseDown tracks the polygon and clips it to the map's clip geometry.
 * It then collects layers by reflecting over the first selected settings entry and passes them to
 * the CAD exporter with extended data on. A modal form follows the export, and any exception is
 * shown in a message box.
 */
using System;
using System.Collections;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.DataSourcesFile;
using ZenroZo.FrameWork;
using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Display;
using Elredex.GIS.Desktop.Utility;
using ZenroZo.DataExp;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Carto;
using System.Reflection;
using System.Diagnostics;
using Elredex.Pipe.BusinessModules;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("ZenroZo.DataExp.Exp2DwgTool")]
    [Guid("85c368d1-1cf7-4f6f-b227-0ab250607c68")]
    public sealed partial class ExportZDYCAD1 : BaseTool
    {
        /// <summary>
        /// Created on the first OnCreate and pointed at the hook again on every later call.
        /// </summary>
        private IHookHelper m_hookHelper;
        #region COM Registration Function(s)
        /// <summary>
        /// Runs when the assembly is registered for COM and files this class under the ArcGIS
        /// controls command category.
        /// </summary>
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

        #region ArcGIS Component Category Registrar-Generated Code
        private static void ArcGISCategoryRegistration(Type registerType)
        {
            // The tripled braces emit literal braces, so the key ends in
            // \{85c368d1-1cf7-4f6f-b227-0ab250607c68}, taken from the Guid attribute.
            string regKey = string.Format(@"HKEY_CLASSES_ROOT\CLSID\{{{0}}}", registerType.GUID);
            ControlsCommands.Register(regKey);
        }
        private static void ArcGISCategoryUnregistration(Type registerType)
        {
            string regKey = string.Format(@"HKEY_CLASSES_ROOT\CLSID\{{{0}}}", registerType.GUID);
            ControlsCommands.Unregister(regKey);
        }
        #endregion
        #endregion

        public ExportZDYCAD1()
        {
            m_pMapControl = null;//this is the mapcontrol

            //定义branded library要求的属性标记category, caption, message, toolip, and name
            m_category = "";
            m_caption = "";
            m_message = "";
            m_toolTip = "";
            m_name = "ExportZDYCAD1";

            // Both images must be embedded resources named after this type in its namespace. A
            // missing one is only traced, so the tool still loads without that image or cursor.
            try
            {
                //从与本类同名的.bmp文件导入位图并且使用本类的命名空间
                string bitmapResourceName = GetType().Name + ".bmp";
                m_bitmap = new System.Drawing.Bitmap(GetType(), bitmapResourceName);
                m_cursor = new System.Windows.Forms.Cursor(GetType(), GetType().Name + ".cur");
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message, "Invalid Bitmap");
            }
        }
        public override void OnCreate(object hook)
        {
            if (m_hookHelper == null)
                m_hookHelper = new HookHelperClass();
            m_hookHelper.Hook = hook;
            m_pMapControl = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "自定义范围输出：在目标区域，绘制多边形，进行数据输出");
            // Checked compares against this value, so a tool that writes a different name releases
            // this one.
            Global.CheckButtonName = "ExportZDYCAD1";
        }
        public override bool Checked //判断工具按钮是否按下
        {
            get
            {

                if (Global.CheckButtonName == "ExportZDYCAD1") return true;
                else return false;

            }
        }
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            if (Button == 1)//左键
            {
                if (m_pMapControl != null)
                {
                    IGeometry _Geom = m_pMapControl.TrackPolygon();
                    if (_Geom != null)
                    {
                        _Geom.SpatialReference = m_pMapControl.Map.SpatialReference;
                        try
                        {
                            //裁剪原始数据

                            IGeometry _IGeometry = null;
                            IGeometry _ClipGeometry = m_pMapControl.Map.ClipGeometry;

                            // When the map has a clip geometry, only the overlap of the drawn
                            // polygon and that area is exported. Otherwise the drawn polygon is
                            // used unchanged.
                            if (_ClipGeometry != null)
                            {
                                ITopologicalOperator _ITopo = _ClipGeometry as ITopologicalOperator;
                                _IGeometry = _ITopo.Intersect(_Geom, esriGeometryDimension.esriGeometry2Dimension);
                            }
                            else
                            {
                                _IGeometry = _Geom;
                            }

                            // The area comes from the unclipped drawn polygon, not from the region
                            // handed to the exporter.
                            ComExpClass.m_Area = ((IArea)_Geom).Area;
                            ESRI.ArcGIS.Carto.IFeatureLayer _IFeatureLayer = null;
                            ArrayList _AList = new ArrayList();//存放输出图层
                            //循环绘图属性设置表
                            for (int i = 0; i < Global.SCSZ.CADLIST[0].CADXX.Count; i++)
                            {
                                // Only the first entry with SFXZ set is read, taken from the first
                                // item of its TCLIST. The break skips any later selected entries.
                                if (Global.SCSZ.CADLIST[0].CADXX[i].SFXZ)
                                {
                                    //获取输出图层
                                    PropertyInfo[] _Property = Global.SCSZ.CADLIST[0].CADXX[i].TCLIST[0].GetType().GetProperties();
                                    foreach (PropertyInfo _PropertyTemp in _Property)
                                    {
                                        // Each property whose value prints as true in any letter
                                        // case names a map layer. For example, a property Foo
                                        // holding True adds the layer named Foo.
                                        if (_PropertyTemp.GetValue(Global.SCSZ.CADLIST[0].CADXX[i].TCLIST[0], null).ToString().ToLower() == "true")
                                        {
                                            _IFeatureLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(_PropertyTemp.Name, m_pMapControl.Map);
                                            _AList.Add(_IFeatureLayer);
                                        }
                                    }
                                    break;
                                }
                            }

                            //调用cad输出模块
                            //裁切属性表 根据defType裁切
                            ExpFactory ef = new ExpFactory();//工厂
                            //工厂方法 创建实例
                            //实际创建的是某个具体的模块实例
                            //实例为父类公共类型变量
                            ExpFather father = ef.CreateExp("CAD");
                            father.m_DwgType = default(DwgType);
                            father.NeedExpXdata = true;//输出附加信息
                            father.IsCutMap = true;//裁剪输出
                            father.IsTS = false;//图示表的特殊配置
                            father.ExpChiField = true;//输出中文字段
                            father.ExpLaber = true;//输出标注
                            // The exporter receives the layer list, the clipped region, two empty
                            // strings and the map control, after the flags above are set on it.
                            father.ExportData1(_AList, _IGeometry,"","",m_pMapControl);

                            frmInfoMaintenance frm = new frmInfoMaintenance();

                            // ShowDialog blocks until the form closes. Global.leng is therefore
                            // reset only afterwards, and only when nothing above threw.
                            frm.ShowDialog();


                            Global.leng = 0;

                        }
                        catch (Exception e)
                        {
                            // Any failure in clipping, layer lookup, export or the form ends here,
                            // and the tool stays active for another polygon.
                            DevExpress.XtraEditors.XtraMessageBox.Show(e.Message);
                        }
                    }
                }
            }
        }
        public override void OnMouseMove(int Button, int Shift, int X, int Y)
        {

        }
        public override void OnMouseUp(int Button, int Shift, int X, int Y)
        {

        }
    }
}
