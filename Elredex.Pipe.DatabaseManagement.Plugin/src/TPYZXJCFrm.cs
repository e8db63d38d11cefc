/*
 * Shows the results of a topology consistency check on pipe line layers and lets the user locate,
 * import and export them. The caller must set MapControlDefault before the form loads, and may set
 * GEOMETRY as the check area. Load resolves the configured layer names against that map and hands
 * the found layers and the area to CheckData.TPYZXCheck. The resulting PipeLineClass list becomes
 * the grid's data source. Importing an Excel file replaces it, exporting writes the grid to Excel,
 * and double-clicking a row selects and zooms to the matching line feature.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using System.Runtime.InteropServices;
using ZenroZo.FrameWork;
using DevExpress.XtraGrid;
using Elredex.Pipe.BaseBusiness;
using ESRI.ArcGIS.DataSourcesFile;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Output;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class TPYZXJCFrm : DevExpress.XtraEditors.XtraForm
    {
        private IMapControlDefault m_pMapControl = null;
        private IGeometry m_pGeometry = null;//要进行一致性检查的范围
        public TPYZXJCFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 地图控件
        /// </summary>
        public IMapControlDefault MapControlDefault
        {
            get { return this.m_pMapControl; }
            set { this.m_pMapControl = value; }
        }

        /// <summary>
        /// 拓扑一致性检查的范围
        /// </summary>
        public IGeometry GEOMETRY
        {
            get { return this.m_pGeometry; }
            set { this.m_pGeometry = value; }
        }

        /// <summary>
        /// Null becomes empty and single quotes are doubled so the value fits a quoted where-clause
        /// literal.
        /// </summary>
        private static string EscapeWhereValue(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        //双击进行定位
        private void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info;
            info = this.gridView1.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));

            // Only a left double-click acts, and it reads the focused row of the grid.
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                int i = this.gridView1.FocusedRowHandle;
                PipeLineClass rowLine = this.gridView1.GetRow(i) as PipeLineClass;
                // This is null when the focused row is not a PipeLineClass, such as a group row of
                // the grouped grid.
                if (rowLine == null)
                {
                    return;
                }
                string tcmc = rowLine.TCMC;
                string QD = rowLine.QDDH;
                string ZD = rowLine.ZDDH;
                IFeatureSelection pFS = null;
                // The layer is looked up in the global map control's map, while the zoom below
                // uses this form's map control.
                IFeatureLayer PFL = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(tcmc, ZenroZo.FrameWork.Global.MapControl.Map);
                if (PFL == null)
                {
                    return;
                }
                pFS = PFL as IFeatureSelection;
                pFS.Clear();
                IQueryFilter pQueryFilter = new QueryFilterClass();
                // Matches on start and end point number only; the first feature found is taken and
                // the cursor is released right after.
                pQueryFilter.WhereClause = "起点点号='" + EscapeWhereValue(QD) + "' and 终点点号='" + EscapeWhereValue(ZD) + "'";
                IFeatureCursor pCur = PFL.FeatureClass.Search(pQueryFilter, false);
                IFeature pF = pCur.NextFeature();
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCur);
                if (pF != null)
                {
                    pFS.Add(pF);
                    this.m_pMapControl.Extent = pF.ShapeCopy.Envelope;
                    this.m_pMapControl.Refresh(esriViewDrawPhase.esriViewAll, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                }

            }
        }

        private void TPYZXJCFrm_Load(object sender, EventArgs e)
        {
            List<IFeatureLayer> FeatureLayerList = new List<IFeatureLayer>();
            JCSZClass JCSZList = new JCSZClass();
            JCSZList = ZenroZo.FrameWork.Global.JCSZ;
            // Without check settings the grid stays empty.
            if (JCSZList == null)
            {
                return;
            }
            //将所选要素类添加入FeatureLayerList中
            for (int i = 0; i < JCSZList.TPYZXJCITEM.TCITEM.TCMCLIST.Count; i++)
            {
                // Configured names missing from the map are skipped, so the check runs on the
                // layers that were found.
                IFeatureLayer FtLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(JCSZList.TPYZXJCITEM.TCITEM.TCMCLIST[i].ToString(), this.MapControlDefault.Map);
                if (FtLayer != null)
                {
                    FeatureLayerList.Add(FtLayer);
                }
            }
            CheckData checkModel = new CheckData();
            List<PipeLineClass> datatable = checkModel.TPYZXCheck(FeatureLayerList, this.m_pGeometry);
            this.gridControl1.DataSource = datatable;
            this.gridControl1.RefreshDataSource();
        }
        #region 窗体按钮响应
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            OpenFileDialog open1 = new OpenFileDialog();
            open1.Filter = ("错误信息文件(*.xls)|*.xls");
            if (open1.ShowDialog() == DialogResult.OK)
            {
                string path = open1.FileName;
                System.Data.DataTable dt1 = new System.Data.DataTable();
                dt1 = ExcelHandler.ExcelToDataTable(path, "拓扑一致性检查");
                // Renames the Excel headers to the PipeLineClass property names that FillModel and
                // the grid columns bind to; each of the four headers must be present in the sheet.
                dt1.Columns["图层名称"].ColumnName = "TCMC";
                dt1.Columns["起点点号"].ColumnName = "QDDH";
                dt1.Columns["终点点号"].ColumnName = "ZDDH";
                dt1.Columns["错误类型"].ColumnName = "ErrorType";
                List<PipeLineClass> dataTable = ExportExcelClass<PipeLineClass>.FillModel(dt1);

                this.gridControl1.DataSource = dataTable;
                this.gridControl1.RefreshDataSource();
            }
        }
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            this.saveFileDialog1.Filter = "错误信息文件(*.xls)|*.xls";
            if (DialogResult.OK == this.saveFileDialog1.ShowDialog())
            {
                // Uses the same sheet name that the import reads.
                GridControlToExcel.ExportGridViewToExcel(this.gridView1, "拓扑一致性检查", this.saveFileDialog1.FileName);
            }

        }
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            this.Close();
        } 
        #endregion
    }
}
