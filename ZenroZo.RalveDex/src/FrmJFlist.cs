using System;
using System.Data;
using System.Windows.Forms;

namespace ZenroZo.RalveDex
{
    /// <summary>
    /// The block list of RalveDex.JFtool: one check box per ID of jfTable; strCheckItems gives the
    /// checked IDs as a comma list for the "ID in (...)" filter.
    /// </summary>
    public class FrmJFlist : DevExpress.XtraEditors.XtraForm
    {
        private readonly CheckedListBox m_List = new CheckedListBox();

        public FrmJFlist()
        {
            Text = "街坊调图";
            m_List.Dock = DockStyle.Fill;
            m_List.CheckOnClick = true;
            Button btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.Dock = DockStyle.Bottom;
            btnOK.DialogResult = DialogResult.OK;
            Controls.Add(m_List);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }

        public DataTable jfTable
        {
            set
            {
                m_List.Items.Clear();
                foreach (DataRow row in value.Rows)
                    m_List.Items.Add(row["ID"].ToString());
            }
        }

        public string strCheckItems
        {
            get
            {
                string[] items = new string[m_List.CheckedItems.Count];
                m_List.CheckedItems.CopyTo(items, 0);
                return string.Join(",", items);
            }
        }
    }
}
