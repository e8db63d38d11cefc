using System.Data;
using System.Windows.Forms;

namespace ZenroZo.AlveZa
{
    /// <summary>
    /// 管线长度、管点数量统计结果窗体；按单位统计时表的第一列为单位，记录按单位排在一起
    /// </summary>
    public class frmFieldStatic : DevExpress.XtraEditors.XtraForm
    {
        private readonly DataGridView grid = new DataGridView();

        public frmFieldStatic(DataTable table, bool hasUnitColumn)
        {
            Text = "统计结果";
            Width = 640;
            Height = 420;
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            DataView view = new DataView(table);
            if (hasUnitColumn && table.Columns.Count > 0)
                view.Sort = "[" + table.Columns[0].ColumnName + "]";
            grid.DataSource = view;
            Controls.Add(grid);
        }
    }
}
