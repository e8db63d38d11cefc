using System;
using System.Data;
using System.Windows.Forms;

namespace ZenroZo.AlveZa
{
    /// <summary>
    /// 过滤条件窗体：列出分组字段（以“;”分隔），在 txtSQL 中写出对数据表的过滤条件；
    /// 确定时条件须能在数据表上执行（DataTable.Select）
    /// </summary>
    public class frmFilter : DevExpress.XtraEditors.XtraForm
    {
        public TextBox txtSQL = new TextBox();
        private readonly DataTable m_Table;

        public frmFilter(DataTable dt, string fields)
        {
            m_Table = dt;
            Text = "过滤条件";
            Label label = new Label();
            label.Dock = DockStyle.Top;
            label.Text = "字段：" + (fields ?? "").TrimEnd(';').Replace(";", "，");
            txtSQL.Dock = DockStyle.Fill;
            txtSQL.Multiline = true;
            Button buttonOK = new Button();
            buttonOK.Text = "确定";
            buttonOK.Dock = DockStyle.Bottom;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            Controls.Add(txtSQL);
            Controls.Add(label);
            Controls.Add(buttonOK);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtSQL.Text.Trim() != "")
                    m_Table.Select(txtSQL.Text);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("条件有误：" + ex.Message);
            }
        }
    }
}
