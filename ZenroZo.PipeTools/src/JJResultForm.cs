/*
 * Base window for clearance and collision result lists: a header label above a read-only grid
 * whose columns the subclass supplies. Setting any of the four header properties rebuilds the
 * label from all four. Subclasses add rows through AddRowValues, which stores the row's geometries
 * in the row Tag. Clicking a row reads them back and flashes each non-empty one on the map
 * control.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 净距、碰撞分析结果窗口的共同部分：被分析管线的类型、起止点号和结论，以及结果表；
    /// 单击结果行，在地图上闪烁该行的几何
    /// </summary>
    public class JJResultForm : DevExpress.XtraEditors.XtraForm
    {
        protected IMapControlDefault m_MapControl;
        private readonly Label m_Info = new Label();
        private readonly DataGridView m_Grid = new DataGridView();
        private string m_PipeKind = "", m_SPoint = "", m_EPoint = "", m_Result = "";

        protected JJResultForm(IMapControlDefault mapControl, string title, string[] columns)
        {
            m_MapControl = mapControl;
            this.Text = title;
            this.Size = new System.Drawing.Size(760, 360);
            this.StartPosition = FormStartPosition.CenterParent;
            m_Info.Dock = DockStyle.Top;
            m_Info.Height = 24;
            m_Grid.Dock = DockStyle.Fill;
            m_Grid.AllowUserToAddRows = false;
            m_Grid.ReadOnly = true;
            m_Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            foreach (string col in columns)
                m_Grid.Columns.Add(col, col);
            m_Grid.CellClick += new DataGridViewCellEventHandler(m_Grid_CellClick);
            this.Controls.Add(m_Grid);
            // The grid is added before the label. Docking lays out the last-added control first,
            // so the label takes its top strip and the grid fills what is left.
            this.Controls.Add(m_Info);
        }

        public string PipeKind { get { return m_PipeKind; } set { m_PipeKind = value; ShowInfo(); } }
        public string SPoint { get { return m_SPoint; } set { m_SPoint = value; ShowInfo(); } }
        public string EPoint { get { return m_EPoint; } set { m_EPoint = value; ShowInfo(); } }
        public string Result { get { return m_Result; } set { m_Result = value; ShowInfo(); } }

        private void ShowInfo()
        {
            m_Info.Text = "管线类型：" + m_PipeKind + "  起点点号：" + m_SPoint + "  终点点号：" + m_EPoint + "  " + m_Result;
        }

        /// <summary>添加一行结果，行的几何留作定位</summary>
        protected void AddRowValues(string[] values, params IGeometry[] geometries)
        {
            // Values are placed in column order, so they must follow the order of the column names
            // given to the constructor.
            int i = m_Grid.Rows.Add(values);
            m_Grid.Rows[i].Tag = geometries;
        }

        private void m_Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give RowIndex -1, and without a map control there is nothing to flash
            // on.
            if (e.RowIndex < 0 || m_MapControl == null)
                return;
            IGeometry[] geometries = m_Grid.Rows[e.RowIndex].Tag as IGeometry[];
            foreach (IGeometry geo in geometries)
                if (geo != null && !geo.IsEmpty)
                    m_MapControl.FlashShape(geo, 3, 300, null);
        }
    }
}
