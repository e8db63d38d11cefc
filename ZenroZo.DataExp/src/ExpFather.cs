/*
 * Holds the shared option flags, lookup tables and virtual export entry points for a group of
 * GIS-to-file exporters. A caller sets the boolean option properties, calls LoadConfigInfo to fill
 * the comparison and check-value tables from the database, and then calls one of the ExportData
 * variants. The export methods have empty bodies here, so a derived class has to override them to
 * produce any output. Both public DataTable fields stay null until LoadConfigInfo runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.OracleClient;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using System.Collections;
using DevExpress.XtraEditors;
using ZenroZo.Utility;

namespace ZenroZo.DataExp
{
    /// <summary>
    /// The export methods are virtual and empty, so an instance of this type used directly only
    /// stores flags and loads configuration; calling an export method on it does nothing.
    /// </summary>
    public class ExpFather
    {
        /// <summary>
        /// Filled by LoadConfigInfo from every row of the comparison table; null before that call,
        /// or when that query yields null.
        /// </summary>
        public DataTable m_ComparisonDT = null;
        /// <summary>
        /// Filled by LoadConfigInfo from Check_ValueSet. Unlike m_ComparisonDT it is not
        /// null-checked, so it may still be null after LoadConfigInfo returns true.
        /// </summary>
        public DataTable m_SysCheckValueDT = null;
        public int m_TFDwgCount;
        /// <summary>
        /// Defaults: Chinese attributes, clipping to the boundary frame, protocol attributes and
        /// element names are on; inter-office joint export, XData and updated cable segments are
        /// off.
        /// </summary>
        private bool m_ExpChiField = true;
        private bool m_IsCutMap = true;
        private bool m_ExpLaber = true;
        private bool m_ExpElementLaber = true;
        private bool m_IsTS = false;
        private bool m_NeedExpXdata = false;
        private bool m_ExpUpdateGX = false;//是否导出更新过的光缆段
        public DwgType m_DwgType;
        /// <summary>
        /// 是否输出中文属性
        /// </summary>
        public bool ExpChiField
        {
            get { return m_ExpChiField; }
            set { m_ExpChiField = value; }
        }
        /// <summary>
        /// 是否按照边界图框对图层中的元素进行剪裁
        /// </summary>
        public bool IsCutMap
        {
            get { return m_IsCutMap; }
            set { m_IsCutMap = value; }
        }
        /// <summary>
        /// 是否导出协议中定义的属性
        /// </summary>
        public bool ExpLaber
        {
            get { return m_ExpLaber; }
            set { m_ExpLaber = value; }
        }
        /// <summary>
        /// 是否导出协议中定义的元素名称
        /// </summary>
        public bool ExpElementLaber
        {
            get { return m_ExpElementLaber; }
            set { m_ExpElementLaber = value; }
        }
        /// <summary>
        /// 是否进行局间对接导出
        /// </summary>
        public bool IsTS
        {
            get { return m_IsTS; }
            set { m_IsTS = value; }
        }

        /// <summary>
        /// 是否需要导出XData信息
        /// </summary>
        public bool NeedExpXdata
        {
            get { return m_NeedExpXdata; }
            set { m_NeedExpXdata = value; }
        }
        /// <summary>
        /// 允许导出EXCEL时，导出更新过的光缆段
        /// </summary>
        public bool ExpUpdateGX
        {
            get { return m_ExpUpdateGX; }
            set { m_ExpUpdateGX = value; }
        }
        /// <summary>
        /// Pairs an annotation feature with an X/Y position and an entity name; as a struct it is
        /// copied on assignment, so editing a copy leaves the original unchanged.
        /// </summary>
        public struct TextStruct
        {
            public IFeature AnnoFeature;
            public double TheX;
            public double TheY;
            public string entityname;
        }
        /// <summary>
        /// 导出的大方法;
        /// </summary>
        /// <param name="LayerList">导出图层</param>
        /// <param name="OutputRegion">导出区域</param>
        /// <param name="expfilePath">导出路径</param>
        /// <param name="curProjName">当前的工程名称</param>
        public virtual void ExportData(ArrayList LayerList, IGeometry OutputRegion, string expfilePath, string curProjName)
        {
          
        }

        /// <summary>
        /// 添加一个路由的信息(导出straight line diagram)图用
        /// </summary>
        /// <param name="LayerList"></param>
        /// <param name="OutputRegion"></param>
        /// <param name="expfilePath"></param>
        /// <param name="curProjName"></param>
        /// <param name="pMapControlDefault">传入添加光缆段使用的mapcontrol</param>
        public virtual void ExportData1(ArrayList LayerList, IGeometry OutputRegion, string expfilePath, string curProjName, IMapControlDefault pMapControlDefault)
        { }


        
       

       
        /// <summary>
        ///   模具图导出数据方法
        /// </summary>
        /// <param name="LayerList"></param>
        ///  
        /// <param name="expfilePath"></param>
        /// <param name="curProjName"></param>
        /// <param name="pMapControlDefault"></param>
        public virtual void ExportData2(ArrayList LayerList,  string expfilePath, string curProjName, IMapControlDefault pMapControlDefault)
        {
        }
        /// <summary>
        /// 光缆段预出线成端图 
        /// </summary>
        /// <param name="LayerList"></param>
        /// <param name="expfilePath"></param>
        /// <param name="expression"></param>
        public virtual void ExportGH2CADData(List<IFeatureLayer> LayerList, string expfilePath, string expression)
        { }
        /// <summary>
        /// Call this before any export that reads the two tables. It returns false only when the
        /// comparison query yields null, after showing a message; the check-value table is then
        /// left untouched.
        /// </summary>
        public bool LoadConfigInfo()
        {
            // The result replaces any table loaded by an earlier call.
            this.m_ComparisonDT = DbUtil.GetInstance.GetDBTable("select * from comparison");//换算字段信息
            if (this.m_ComparisonDT == null)
            {
                // The message box is modal, so this call blocks until the user closes it.
                DevExpress.XtraEditors.XtraMessageBox.Show("检测到表comparison信息不全，请检查！", "注意", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // Reached only after comparison loaded successfully.
            this.m_SysCheckValueDT = DbUtil.GetInstance.GetDBTable(" select * from Check_ValueSet");
            return true;
        }

    }
}
