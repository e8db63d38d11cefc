/*
 * Finds pipe points that fail either of two checks and lets the user go to them on the map. Each
 * check button reads its settings from Global.JCSZ and turns the configured layer names into
 * feature layers of the map through GetLayers. It then runs a fresh CheckData and binds the
 * returned list to the grid, replacing any earlier result. A left double-click on a row hands that
 * point's GDBH and TCMC to CheckData.JCDW, and 导出 saves the grid view as an .xls file.
 * MapControlDefault must be set before a check runs, because GetLayers reads the map through it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using Elredex.GIS.Desktop.Utility;
using Elredex.Pipe.BaseBusiness;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 检查管点: runs the point-number check CheckData.GDBHCheck (layers of Global.JCSZ.GDBHJCITEM)
    /// or the repeated-point check CheckData.CFGDCheck (layers and distance of CFGDJCITEM) over the
    /// whole data and lists the points found; a double click locates one (CheckData.JCDW); the
    /// list exports to .xls.
    /// </summary>
    public partial class PipePointCheckFrm : DevExpress.XtraEditors.XtraForm
    {
        private IMapControlDefault m_pMapControl = null;
        private GridControl gridControl1;
        private GridView gridView1;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton3;
        private SimpleButton simpleButton4;
        private SaveFileDialog saveFileDialog1;

        public PipePointCheckFrm()
        {
            InitializeComponent();
        }

        public IMapControlDefault MapControlDefault
        {
            get { return m_pMapControl; }
            set { m_pMapControl = value; }
        }

        /// <summary>
        /// The grid's columns come from JBJCFrm.PointResultGrid rather than being defined here;
        /// everything else sits at fixed pixel bounds in a 536 by 380 client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.simpleButton1 = new SimpleButton();
            this.simpleButton2 = new SimpleButton();
            this.simpleButton3 = new SimpleButton();
            this.simpleButton4 = new SimpleButton();
            this.saveFileDialog1 = new SaveFileDialog();
            JBJCFrm.PointResultGrid(this.gridControl1, this.gridView1);
            this.gridControl1.SetBounds(8, 8, 520, 330);
            this.gridView1.MouseDown += new MouseEventHandler(this.gridView1_MouseDown);
            this.simpleButton1.Text = "管点编号检查";
            this.simpleButton1.SetBounds(8, 346, 100, 26);
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            this.simpleButton2.Text = "重复管点检查";
            this.simpleButton2.SetBounds(114, 346, 100, 26);
            this.simpleButton2.Click += new EventHandler(this.simpleButton2_Click);
            this.simpleButton3.Text = "导出";
            this.simpleButton3.SetBounds(362, 346, 80, 26);
            this.simpleButton3.Click += new EventHandler(this.simpleButton3_Click);
            this.simpleButton4.Text = "关闭";
            this.simpleButton4.SetBounds(448, 346, 80, 26);
            this.simpleButton4.Click += new EventHandler(this.simpleButton4_Click);
            this.ClientSize = new System.Drawing.Size(536, 380);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton3);
            this.Controls.Add(this.simpleButton4);
            this.Name = "PipePointCheckFrm";
            this.Text = "检查管点";
        }

        /// <summary>
        /// Looks up each configured name in the map and keeps only the layers found, so unknown
        /// names are skipped without notice. A null item or name list yields an empty list, never
        /// null. Example: names A and B with only A in the map give a one-layer list.
        /// </summary>
        private List<IFeatureLayer> GetLayers(TCITEM pTCITEM)
        {
            List<IFeatureLayer> pFeatLyrs = new List<IFeatureLayer>();
            if (pTCITEM == null || pTCITEM.TCMCLIST == null)
                return pFeatLyrs;
            foreach (string name in pTCITEM.TCMCLIST)
            {
                IFeatureLayer pFeatLyr = LayerHelper.GetFeatureLayerFromMap(name, m_pMapControl.Map);
                if (pFeatLyr != null)
                    pFeatLyrs.Add(pFeatLyr);
            }
            return pFeatLyrs;
        }

        /// <summary>管点编号检查: repeated numbers, then numbers off the 15-character rule.</summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            JCSZClass pJCSZClass = Global.JCSZ;
            // With no settings or no point-number item the click does nothing, and the grid keeps
            // its last result.
            if (pJCSZClass == null || pJCSZClass.GDBHJCITEM == null)
                return;
            // a new CheckData each run: GDBHCheck fills its district dictionary once per instance
            gridControl1.DataSource = new CheckData().GDBHCheck(GetLayers(pJCSZClass.GDBHJCITEM.TCITEM), null);
            gridControl1.RefreshDataSource();
        }

        /// <summary>重复管点检查: points within the distance sharing 特征 and 附属物, by group.</summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            JCSZClass pJCSZClass = Global.JCSZ;
            if (pJCSZClass == null || pJCSZClass.CFGDJCITEM == null)
                return;
            gridControl1.DataSource = new CheckData().CFGDCheck(GetLayers(pJCSZClass.CFGDJCITEM.TCITEM), pJCSZClass.CFGDJCITEM.SPJJ, null);
            gridControl1.RefreshDataSource();
        }

        private void simpleButton3_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "错误信息文件(*.xls)|*.xls";
            // Cancelling the dialog writes nothing.
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                GridControlToExcel.ExportGridViewToExcel(this.gridView1, "检查管点", saveFileDialog1.FileName);
            }
        }

        private void simpleButton4_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicks equals 2 only on the second press of a double-click, so single clicks and
            // other buttons are ignored.
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                // The focused row is used, not the row under the pointer. With no row, or a row
                // that is not a PipePointClass, the cast yields null and nothing happens.
                PipePointClass pPoint = gridView1.GetRow(gridView1.FocusedRowHandle) as PipePointClass;
                if (pPoint == null)
                    return;
                CheckData.JCDW(pPoint.GDBH, pPoint.TCMC);
            }
        }
    }
}
