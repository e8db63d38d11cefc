/*
 * Looks up survey points by number in the main browse grid's data, shows the matches in this
 * form's grid and highlights them on the pipe map; double-clicking a result locates that single
 * point. Everything goes through the application-wide SystemHandler instance: the browse grid
 * supplies the rows, the tree view's selected node supplies the pipe catalog whose Code prefixes
 * the layer name, and the pipe map and tab control receive the result.
 */
using System;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Geodatabase;
using Elredex.Framework;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public partial class frmPointQuery : DevExpress.XtraEditors.XtraForm
    {

        public frmPointQuery()
        {
            InitializeComponent();
        }

        private void frmPointQuery_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The map selection is cleared first, so an empty entry or a missing data source still
        /// leaves nothing selected.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            ZenroZo.FrameWork.Global.MapControl.Map.ClearSelection();
            if (string.IsNullOrEmpty(txtBH.Text.ToString()))
            {
                MessageBoxUtils.ShowInfoMessageOK("管点编号不能为空，请先输入管点编号。");
                return;
            }
            // With no data source on the browse grid the click ends after clearing the selection;
            // otherwise the source is cast to a DataSet and only its first table is searched.
            if (SystemHandler.Instance.GridBrowse.DataSource != null)
            {
                var pBH = txtBH.Text.ToString();
                DataTable pTable = ((System.Data.DataSet)(SystemHandler.Instance.GridBrowse.DataSource)).Tables[0];
                // Matching is a case-sensitive substring match, so "12" also finds "A120". A null
                // survey number never matches.
                var pResult = from order in pTable.AsEnumerable() where order.Field<string>("物探点号") != null && order.Field<string>("物探点号").Contains(pBH) select order;
                // Mono has no LinqDataView (AsDataView throws PlatformNotSupportedException): the matches are counted as rows.

                if (!pResult.Any())
                {
                    MessageBoxUtils.ShowInfoMessageOK("未找到对应编号的管点数据.");
                }
                else
                {
                    // CopyToDataTable throws on an empty sequence, which is why it runs only after
                    // Any found a match; the copy keeps the browse table's columns.
                    var dt = pResult.CopyToDataTable();
                    gridControl1.DataSource = dt;
                    gridControl1.RefreshDataSource();

                    // 在地图中定位选择的要素
                    if (SystemHandler.Instance.PipeMap != null)
                    {
                        // If the selected node's Tag is not a PipeCatalog, the matches stay in the
                        // grid but the map is left untouched.
                        var pCatalog = SystemHandler.Instance.PipeTreeView.SelectedNode.Tag as PipeCatalog;
                        if (pCatalog != null)
                        {
                            // The point layer name is the catalog Code plus POINT, the same
                            // convention the rule checks use, and the copied rows are passed along
                            // with it.
                            SystemHandler.Instance.PipeMap.SelectPointFeatures(pCatalog.Code + "POINT", dt);
                            SystemHandler.Instance.PipeMap.ZoomToSelection();
                            SystemHandler.Instance.ChangeSelectedTabPage(1);
                        }
                    }
                }
            }
        }      

        private void gridControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Negative row handles, as when no data row has focus, are ignored.
            if (gridView1.FocusedRowHandle > -1)
            {
                if (SystemHandler.Instance.PipeMap != null)
                {
                    // 定位管点
                    string strBH = PipeParamConfig.GetInstance.GetBaseIDName("管点编号", "管点编号");
                    string strPoint = PipeParamConfig.GetInstance.GetBaseIDName("Point", "管点标识");
                    var pCatalog = SystemHandler.Instance.PipeTreeView.SelectedNode.Tag as PipeCatalog;
                    if (pCatalog != null)
                    {
                        string pBH = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, strBH).ToString();
                        // Single quotes in the number are doubled for the filter text; with key
                        // column K, the number A'1 becomes K='A''1'.
                        SystemHandler.Instance.PipeMap.LocationFeature(pCatalog.Code + strPoint, (strBH + "='" + pBH.Replace("'", "''") + "'"));
                        SystemHandler.Instance.ChangeSelectedTabPage(1);
                    }
                }
            }
        }
    }
}
