/*
 * Shows a migration-error dialog that keeps the DataTable it is given. OK closes the dialog, and
 * the log button opens a MoveErrorView over that table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;


namespace DataVersionManager
{
    public partial class MoveError : DevExpress.XtraEditors.XtraForm
    {
        private System.Data.DataTable m_dt;
        public MoveError(System.Data.DataTable dt)
        {
            InitializeComponent();
            m_dt = dt;
        }
        
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            // Each click opens another non-modal viewer. As an owned form, the viewer stays above
            // this dialog and closes with it.
            MoveErrorView ift = new MoveErrorView(m_dt);
            ift.Owner = this;
            ift.Show();
            
        }

      

  

    }
}
