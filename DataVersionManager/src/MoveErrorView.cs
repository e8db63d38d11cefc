using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DataVersionManager
{
    /// <summary>
    /// The log of a version move (查看日志 in MoveError): the rows of the error table in a grid.
    /// </summary>
    public class MoveErrorView : XtraForm
    {
        private DataGridView dataGridView1;

        public MoveErrorView(DataTable dt)
        {
            InitializeComponent();
            dataGridView1.DataSource = dt;
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.SuspendLayout();
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.AllowUserToAddRows = false;
            this.ClientSize = new Size(600, 400);
            this.Controls.Add(this.dataGridView1);
            this.Name = "MoveErrorView";
            this.Text = "查看日志";
            this.ResumeLayout(false);
        }
    }
}
