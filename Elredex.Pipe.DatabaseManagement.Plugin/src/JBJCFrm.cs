/*
 * Shows the edge-match results for the layers and distances in Global.JCSZ.JBJCITEM within
 * GEOMETRY. The results can be exported to an .xls sheet named 接边检查 and reloaded from it.
 * MapControlDefault and GEOMETRY must be set before the form loads. PointResultGrid and
 * ImportPoints are internal static so other forms can share the column layout and sheet reading.
 * The captions written on export are the headers that ImportPoints maps back to PipePointClass
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using Elredex.GIS.Desktop.Utility;
using Elredex.Pipe.BaseBusiness;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 接边检查窗体: on load runs the edge-match check CheckData.JBJCCheck over the layers, the
    /// horizontal and vertical distances of the check settings (Global.JCSZ.JBJCITEM) inside the
    /// drawn polygon and lists the points found; errors import from and export to .xls as in
    /// 重复管线检查, and a double click locates a point (CheckData.JCDW).
    /// </summary>
    public partial class JBJCFrm : DevExpress.XtraEditors.XtraForm
    {
        private IMapControlDefault m_pMapControl = null;
        private IGeometry m_pGeometry = null;
        private GridControl gridControl1;
        private GridView gridView1;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton3;
        private SaveFileDialog saveFileDialog1;

        public JBJCFrm()
        {
            InitializeComponent();
        }

        public IMapControlDefault MapControlDefault
        {
            get { return m_pMapControl; }
            set { m_pMapControl = value; }
        }

        public IGeometry GEOMETRY
        {
            get { return m_pGeometry; }
            set { m_pGeometry = value; }
        }

        private void InitializeComponent()
        {
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.simpleButton1 = new SimpleButton();
            this.simpleButton2 = new SimpleButton();
            this.simpleButton3 = new SimpleButton();
            this.saveFileDialog1 = new SaveFileDialog();
            PointResultGrid(this.gridControl1, this.gridView1);
            this.gridControl1.SetBounds(8, 8, 520, 330);
            this.gridView1.MouseDown += new MouseEventHandler(this.gridView1_MouseDown);
            this.simpleButton1.Text = "导入";
            this.simpleButton1.SetBounds(276, 346, 80, 26);
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            this.simpleButton2.Text = "导出";
            this.simpleButton2.SetBounds(362, 346, 80, 26);
            this.simpleButton2.Click += new EventHandler(this.simpleButton2_Click);
            this.simpleButton3.Text = "关闭";
            this.simpleButton3.SetBounds(448, 346, 80, 26);
            this.simpleButton3.Click += new EventHandler(this.simpleButton3_Click);
            this.ClientSize = new System.Drawing.Size(536, 380);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton3);
            this.Name = "JBJCFrm";
            this.Text = "接边检查";
            this.Load += new EventHandler(this.JBJCFrm_Load);
        }

        /// <summary>The columns of a grid of point check results (PipePointClass).</summary>
        internal static void PointResultGrid(GridControl grid, GridView view)
        {
            // The grid and the view are linked both ways before any column is added.
            grid.MainView = view;
            grid.ViewCollection.Add(view);
            view.GridControl = grid;
            // fields and captions are parallel arrays: index i of one belongs with index i of the
            // other. Each FieldName must match a PipePointClass property for its cell to show a
            // value.
            string[] fields = { "FW", "TCMC", "GDBH", "ErrorType" };
            string[] captions = { "组", "图层名称", "管点编号", "错误类型" };
            for (int i = 0; i < fields.Length; i++)
            {
                GridColumn column = new GridColumn();
                column.FieldName = fields[i];
                column.Caption = captions[i];
                column.Name = "gridColumn" + (i + 1);
                column.Visible = true;
                column.VisibleIndex = i;
                view.Columns.Add(column);
            }
            // Cells cannot be edited, so the grid only displays results.
            view.OptionsBehavior.Editable = false;
        }

        /// <summary>Reads an exported sheet back into point check results.</summary>
        internal static List<PipePointClass> ImportPoints(string file, string sheet)
        {
            // The sheet's headers are the Chinese captions that export writes; each is renamed to
            // its property name so FillModel can fill PipePointClass by column name. A sheet
            // lacking one of the four headers makes the indexer return null, and the rename then
            // throws.
            DataTable tblSource = ExcelHandler.ExcelToDataTable(file, sheet);
            tblSource.Columns["组"].ColumnName = "FW";
            tblSource.Columns["图层名称"].ColumnName = "TCMC";
            tblSource.Columns["管点编号"].ColumnName = "GDBH";
            tblSource.Columns["错误类型"].ColumnName = "ErrorType";
            return ExportExcelClass<PipePointClass>.FillModel(tblSource);
        }

        private void JBJCFrm_Load(object sender, EventArgs e)
        {
            JCSZClass pJCSZClass = Global.JCSZ;
            // With no check settings the grid is left empty.
            if (pJCSZClass == null || pJCSZClass.JBJCITEM == null || pJCSZClass.JBJCITEM.TCITEM == null || pJCSZClass.JBJCITEM.TCITEM.TCMCLIST == null)
                return;
            List<IFeatureLayer> pFeatLyrs = new List<IFeatureLayer>();
            // Names not found in the map are skipped, so the check runs on the layers present. An
            // empty list still reaches JBJCCheck.
            foreach (string name in pJCSZClass.JBJCITEM.TCITEM.TCMCLIST)
            {
                IFeatureLayer pFeatLyr = LayerHelper.GetFeatureLayerFromMap(name, m_pMapControl.Map);
                if (pFeatLyr != null)
                    pFeatLyrs.Add(pFeatLyr);
            }
            CheckData pCheckData = new CheckData();
            // The horizontal distance SPJJ goes before the vertical distance CZJJ, both as saved
            // by the check settings. The drawn polygon m_pGeometry limits the search.
            gridControl1.DataSource = pCheckData.JBJCCheck(pFeatLyrs, pJCSZClass.JBJCITEM.SPJJ, pJCSZClass.JBJCITEM.CZJJ, m_pGeometry);
            gridControl1.RefreshDataSource();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            OpenFileDialog pOpenFileDialog = new OpenFileDialog();
            pOpenFileDialog.Filter = "错误信息文件(*.xls)|*.xls";
            if (pOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                // An import replaces whatever the check produced with the rows of the 接边检查 sheet.
                gridControl1.DataSource = ImportPoints(pOpenFileDialog.FileName, "接边检查");
                gridControl1.RefreshDataSource();
            }
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "错误信息文件(*.xls)|*.xls";
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                // Exports what gridView1 shows under the sheet name 接边检查, the same name that
                // import reads back.
                GridControlToExcel.ExportGridViewToExcel(this.gridView1, "接边检查", saveFileDialog1.FileName);
            }
        }

        private void simpleButton3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a left double click locates. The row used is the focused one, not necessarily
            // the one under the pointer.
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                PipePointClass pPoint = gridView1.GetRow(gridView1.FocusedRowHandle) as PipePointClass;
                // A missing row, or one that is not a PipePointClass, is ignored.
                if (pPoint == null)
                    return;
                // Locates by point number and layer name only.
                CheckData.JCDW(pPoint.GDBH, pPoint.TCMC);
            }
        }
    }
}
