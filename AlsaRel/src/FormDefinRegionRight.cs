/*
 * Edits region rights. On load the list is filled with the Region-type rights, and picking one
 * flashes its polygon on the map and zooms to it. Add builds a polygon from the corner rows typed
 * into the grid and stores it under the typed name. The grid is bound to m_Points, and Add appends
 * a closing row to that table for the length of the ManageModul.DoShape call. Delete drops a right
 * from the list only when the ManageModul call succeeds.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ZenroZo.Security;
using AlsaRel.PublicModul;

namespace AlsaRel
{
    /// <summary>
    /// 范围权限定义: lists the region rights (RIGHT_TYPE Region); a new one is made from the
    /// polygon whose corner points (X, Y, ANGLE) are typed in the grid (ManageModul.DoShape,
    /// AddRegionRight); the right picked is drawn on the map (FindRegionRightByID) or deleted.
    /// </summary>
    internal class FormDefinRegionRight : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// May be null when the form is opened without a map control; the selection handler then
        /// skips all drawing.
        /// </summary>
        private readonly IMapControlDefault m_MapControl;
        internal readonly ListBox lstRights = new ListBox();
        internal readonly TextBox txtName = new TextBox();
        internal readonly TextBox txtDesc = new TextBox();
        internal readonly DataGridView grdPoints = new DataGridView();
        /// <summary>
        /// Backs grdPoints: each corner the user types becomes one row here, and btnAdd_Click
        /// passes the whole table to DoShape.
        /// </summary>
        private readonly DataTable m_Points = new DataTable();
        private readonly Button btnAdd = new Button();
        private readonly Button btnDelete = new Button();

        public FormDefinRegionRight(IMapControlDefault mapcontrol)
        {
            m_MapControl = mapcontrol;
            Text = "范围权限定义";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(520, 330);
            // The point table has the columns of security_region_right, as DoShape reads them (X, Y at 2, 3).
            m_Points.Columns.Add("REGIONRIGHT_ID", typeof(int));
            m_Points.Columns.Add("POINTORDER", typeof(int));
            m_Points.Columns.Add("X", typeof(double));
            m_Points.Columns.Add("Y", typeof(double));
            m_Points.Columns.Add("ANGLE", typeof(int));
            lstRights.SetBounds(10, 10, 150, 275);
            lstRights.DisplayMember = "RightName";
            lstRights.SelectedIndexChanged += lstRights_SelectedIndexChanged;
            Controls.Add(new Label { Text = "名称:", Location = new System.Drawing.Point(170, 13), AutoSize = true });
            txtName.SetBounds(210, 10, 300, 21);
            Controls.Add(new Label { Text = "描述:", Location = new System.Drawing.Point(170, 41), AutoSize = true });
            txtDesc.SetBounds(210, 38, 300, 21);
            grdPoints.SetBounds(170, 66, 340, 219);
            grdPoints.DataSource = m_Points;
            btnAdd.Text = "添加";
            btnAdd.SetBounds(330, 295, 85, 25);
            btnAdd.Click += btnAdd_Click;
            btnDelete.Text = "删除";
            btnDelete.SetBounds(425, 295, 85, 25);
            btnDelete.Click += btnDelete_Click;
            Controls.AddRange(new Control[] { lstRights, txtName, txtDesc, grdPoints, btnAdd, btnDelete });
            Load += FormDefinRegionRight_Load;
        }

        private void FormDefinRegionRight_Load(object sender, EventArgs e)
        {
            lstRights.Items.Clear();
            foreach (Right right in ManageModul.GetRightsByType((int)enumRightType.Region)) lstRights.Items.Add(right);
        }

        private void lstRights_SelectedIndexChanged(object sender, EventArgs e)
        {
            Right right = lstRights.SelectedItem as Right;
            if (right == null || m_MapControl == null) return;
            IPolygon polygon = ManageModul.FindRegionRightByID(right.RightID);
            // A missing or empty polygon is neither flashed nor zoomed to; the selection stays,
            // but the map is left as it was.
            if (polygon == null || polygon.IsEmpty) return;
            m_MapControl.FlashShape(polygon);
            m_MapControl.Extent = polygon.Envelope;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Three corners are the fewest that enclose an area. The count is taken before the
            // closing row is added, so three typed rows become four in the table DoShape reads.
            if (txtName.Text.Trim() == "" || m_Points.Rows.Count < 3)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入权限名称和至少三个范围点！", "提示");
                return;
            }
            // The trimmed name is checked together with the Region type; a match stops the add
            // before the point table is touched.
            if (ManageModul.IsRigthExit(txtName.Text.Trim(), (int)enumRightType.Region))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("该范围权限已存在！", "提示");
                return;
            }
            // The first point is added once more at the end, so the ring is closed and DoShape adds no row to the grid's table.
            m_Points.Rows.Add(m_Points.Rows[0].ItemArray);
            IGeometry polygon = ManageModul.DoShape(m_Points);
            // Takes the closing copy back out, so the grid again shows only the typed corners and
            // a second Add does not close the ring twice.
            m_Points.Rows.RemoveAt(m_Points.Rows.Count - 1);
            Right right = ManageModul.AddRegionRight(txtName.Text.Trim(), txtDesc.Text, polygon);
            // A null result leaves the list unchanged, and the typed name and points stay in the
            // form for another try.
            if (right != null) lstRights.Items.Add(right);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Right right = lstRights.SelectedItem as Right;
            if (right != null && ManageModul.DeleteRegionRight(right.RightID)) lstRights.Items.Remove(right);
        }
    }
}
