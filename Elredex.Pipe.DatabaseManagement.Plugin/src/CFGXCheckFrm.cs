/*
 * Shows the result of a duplicate-pipeline check in a grid and lets the user import it, export it
 * and find a flagged line on the map. On load it turns the layer names in the global check
 * settings into feature layers of the map given through MapControlDefault. It passes those layers,
 * the settings' SPJJ value and GEOMETRY to GXCFCheck and binds the result to the grid. The import
 * button replaces the rows with ones read from an Excel sheet, and the export button writes the
 * grid out. A left double-click on a row selects and zooms to the matching feature.
 * MapControlDefault must be set before the form is shown, because Load reads its Map.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ZenroZo.Utility;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using System.Runtime.InteropServices;
using Elredex.Pipe.BaseBusiness;
using Elredex.Pipe.PipeCheck.BusinessModules;
using System.Reflection;
using ZenroZo.FrameWork;
using Elredex.GIS.Desktop.Utility;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Elredex.Pipe.BusinessModules;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 重复管线检查窗体
    /// </summary>
    public partial class CFGXCheckFrm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Map control and geometry start as null; callers set them through the properties after
        /// construction and before Show, since the Load handler reads both.
        /// </summary>
        public CFGXCheckFrm()
        {
            m_pMapControl = null;
            m_pGeometry = null;
            components = null;
            InitializeComponent();
            
        }

       

        /// <summary>
        /// Map used to find layers at load time and to zoom and redraw on double-click.
        /// </summary>
        public ESRI.ArcGIS.Controls.IMapControlDefault MapControlDefault
        {
            get { return m_pMapControl; }
            set { m_pMapControl = value; }
        }



        /// <summary>
        /// Geometry handed unchanged to GXCFCheck at load; the form does not use it anywhere else.
        /// </summary>
        public IGeometry GEOMETRY
        {
            get { return m_pGeometry; }
            set { m_pGeometry = value; }
        }



        private void CFGXCheckFrm_Load(object sender, EventArgs e)
        {
            // Names that match no layer in the map are skipped, so the check runs only on layers
            // that exist; if none match, an empty list is passed on.
            List<IFeatureLayer> pFeatLyrs=new List<IFeatureLayer>();
            JCSZClass pJCSZClass=new JCSZClass();
            // The fresh instance is replaced at once by the global settings; when those are null,
            // nothing is bound and the grid stays empty.
            pJCSZClass = ZenroZo.FrameWork.Global.JCSZ;
           
            if (pJCSZClass != null)
            {
                for (int i = 0; i < pJCSZClass.CFGXJCITEM.TCITEM.TCMCLIST.Count; i++)
                {
                    IFeatureLayer pFeatLyr = LayerHelper.GetFeatureLayerFromMap(pJCSZClass.CFGXJCITEM.TCITEM.TCMCLIST[i].ToString(), MapControlDefault.Map);
                    if (pFeatLyr != null)
                        pFeatLyrs.Add(pFeatLyr);
                }
                CheckData pCheckData = new CheckData();
                var  pPipeLines = pCheckData.GXCFCheck(pFeatLyrs, pJCSZClass.CFGXJCITEM.SPJJ, m_pGeometry);
                // The designer binds the columns to FW, TCMC, QDDH, ZDDH and ErrorType, so the
                // items returned here must expose properties with those names.
                gridControl1.DataSource = pPipeLines;
                gridControl1.RefreshDataSource();
            }




        }



        private void simpleButton1_Click(object sender, EventArgs e)
        {
            OpenFileDialog pOpenFileDialog = new OpenFileDialog();
            pOpenFileDialog.Filter = "错误信息文件(*.xls)|*.xls";
            if (pOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                string strFeildsAlias = pOpenFileDialog.FileName;
                // The workbook must hold a sheet named "重复管线检查" whose headers are the five grid
                // captions; a sheet lacking any of them fails at the renames below.
                DataTable tblSource = ExcelHandler.ExcelToDataTable(strFeildsAlias, "重复管线检查");
                // Headers are renamed to the field names the grid columns bind to, so FillModel
                // can map each column onto the PipeLineClass property of the same name.
                tblSource.Columns["组"].ColumnName = "FW";
                tblSource.Columns["图层名称"].ColumnName = "TCMC";
                tblSource.Columns["起点点号"].ColumnName = "QDDH";
                tblSource.Columns["终点点号"].ColumnName = "ZDDH";
                tblSource.Columns["错误类型"].ColumnName = "ErrorType";
                List<PipeLineClass> pPipeLines = ExportExcelClass<PipeLineClass>.FillModel(tblSource);
                gridControl1.DataSource = pPipeLines;
                gridControl1.RefreshDataSource();

            }
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "错误信息文件(*.xls)|*.xls";
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                // Writes out whatever gridView1 currently holds, either the check result or an
                // imported file, under the sheet name that import reads back.
                GridControlToExcel.ExportGridViewToExcel(this.gridView1,"重复管线检查", saveFileDialog1.FileName);
            }
        }

        private void simpleButton3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hitInfo = gridView1.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            // Only a left double-click acts, and it uses the focused row rather than the row under
            // the cursor.
            if (e.Button == System.Windows.Forms.MouseButtons.Left && e.Clicks == 2)
            {
                int rowHandle = this.gridView1.FocusedRowHandle;
                PipeLineClass pPipeLineClass = gridView1.GetRow(rowHandle) as PipeLineClass;
                if (pPipeLineClass == null)
                    return;
                string strTCMC = pPipeLineClass.TCMC;
                string strQDDH = pPipeLineClass.QDDH;
                string strZDDH = pPipeLineClass.ZDDH;
                IFeatureSelection pFeatureSelection = null;
                // The layer is looked up through Global.MapControl, while the zoom and redraw
                // below go through m_pMapControl.
                IFeatureLayer pFeatureLayer =LayerHelper.GetFeatureLayerFromMap(strTCMC,Global.MapControl.Map);
                if (pFeatureLayer == null)
                {
                    return;
                }

                pFeatureSelection = pFeatureLayer as IFeatureSelection;
                // Clearing first leaves at most one selected feature in this layer.
                pFeatureSelection.Clear();
                IQueryFilter pQueryFileter = new QueryFilterClass();
                // Null becomes empty and single quotes are doubled, so a start number A'1 yields
                // 起点点号='A''1'; the layer must have fields with these two Chinese names.
                pQueryFileter.WhereClause = "起点点号='" + (strQDDH ?? "").Replace("'", "''") + "' and 终点点号='" + (strZDDH ?? "").Replace("'", "''") + "'";
                IFeatureCursor pFeatureCursor = pFeatureLayer.FeatureClass.Search(pQueryFileter, false);
                // Only the first matching feature is used; the cursor is released as soon as it
                // has been read.
                IFeature pFeature = pFeatureCursor.NextFeature();
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                if (pFeature != null)
                {
                    pFeatureSelection.Add(pFeature);
                    m_pMapControl.Extent = pFeature.ShapeCopy.Envelope;
                    // After the extent is set to the feature's envelope, only the geo-selection
                    // phase is redrawn.
                    m_pMapControl.Refresh(esriViewDrawPhase.esriViewGeoSelection, Missing.Value, Missing.Value);
                }
            }

        }
    }
}
