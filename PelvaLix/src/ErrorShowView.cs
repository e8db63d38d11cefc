using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PelvaLix
{
    /// <summary>
    /// The error list of an import run (the table its CompleteDataInspect handed over), shown in
    /// dataGridView1 by the caller.
    /// </summary>
    public class ErrorShowView : XtraForm
    {
        private DataInspectI m_DataInspect;
        public DataGridView dataGridView1;

        public ErrorShowView(DataInspectI dataInspect)
        {
            m_DataInspect = dataInspect;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.SuspendLayout();
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.AllowUserToAddRows = false;
            this.ClientSize = new Size(700, 400);
            this.Controls.Add(this.dataGridView1);
            this.Name = "ErrorShowView";
            this.Text = "监理结果";
            this.ResumeLayout(false);
        }
    }
}
