/*
 * A modal picker that fills its list with each node's name, in list order, and preselects the
 * first row. OK maps the selected row back to the node at the same index in m_Nodes, stores that
 * node in OutLag and closes with DialogResult.OK. Cancel closes with DialogResult.Cancel and
 * leaves OutLag null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DataVersionManager
{
    /// <summary>
    /// Picks, among the ticked editions / projects / time points being merged, the one they are
    /// merged into (OutLag); OK closes with DialogResult.OK.
    /// </summary>
    public class VersionSelect : XtraForm
    {
        private ListBox listBox1;
        private SimpleButton button_OK;
        private SimpleButton button_Cancel;
        private List<info> m_Nodes;
        public info OutLag;

        public VersionSelect(List<info> nodes)
        {
            m_Nodes = nodes;
            InitializeComponent();
            foreach (info item in nodes)
                listBox1.Items.Add(item.name);
            if (listBox1.Items.Count > 0)
                listBox1.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            this.listBox1 = new ListBox();
            this.button_OK = new SimpleButton();
            this.button_Cancel = new SimpleButton();
            this.SuspendLayout();
            this.listBox1.Location = new Point(12, 12);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(260, 160);
            this.button_OK.Location = new Point(116, 182);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new Size(75, 23);
            this.button_OK.Text = "确定";
            this.button_OK.Click += new EventHandler(this.button_OK_Click);
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new Point(197, 182);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new Size(75, 23);
            this.button_Cancel.Text = "取消";
            this.ClientSize = new Size(284, 217);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "VersionSelect";
            this.Text = "选择合并到的版本";
            this.ResumeLayout(false);
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex < 0)
            {
                XtraMessageBox.Show("请选择合并到的版本！", "注意");
                return;
            }
            // List rows were added in m_Nodes order, so the selected index picks the matching
            // node.
            OutLag = m_Nodes[listBox1.SelectedIndex];
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
