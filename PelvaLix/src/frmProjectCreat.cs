/*
 * Dialog that adds named sub-projects under the edition m_E_ID through the shared DbUtil Oracle
 * connection. Each Add checks that the name is unused within the edition, takes the next project
 * id, and inserts the project row and then its link to the edition. It then clears the fields so
 * another sub-project can be added without reopening the dialog.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenroZo.Utility;

namespace PelvaLix
{
    /// <summary>
    /// Creates a sub-project (version_project) under an edition (Version_Edition_Project) of a
    /// sub-database; opened from the import settings dialogs (GXDataSet, DXDataSet).
    /// </summary>
    public class frmProjectCreat : XtraForm
    {
        private string m_E_ID;
        private string m_DataBaseID;
        private LabelControl labelName;
        private LabelControl labelMemo;
        private TextEdit textBox_ProName;
        private TextEdit textBox_Memo;
        private SimpleButton Button_Add;
        private SimpleButton Button_OK;

        public frmProjectCreat(string E_ID, string DataBaseID)
        {
            InitializeComponent();
            m_E_ID = E_ID;
            m_DataBaseID = DataBaseID;
        }

        private void InitializeComponent()
        {
            this.labelName = new LabelControl();
            this.labelMemo = new LabelControl();
            this.textBox_ProName = new TextEdit();
            this.textBox_Memo = new TextEdit();
            this.Button_Add = new SimpleButton();
            this.Button_OK = new SimpleButton();
            this.SuspendLayout();
            this.labelName.Location = new Point(16, 18);
            this.labelName.Text = "子工程名称：";
            this.textBox_ProName.Location = new Point(100, 15);
            this.textBox_ProName.Name = "textBox_ProName";
            this.textBox_ProName.Size = new Size(200, 21);
            this.labelMemo.Location = new Point(16, 50);
            this.labelMemo.Text = "子工程描述：";
            this.textBox_Memo.Location = new Point(100, 47);
            this.textBox_Memo.Name = "textBox_Memo";
            this.textBox_Memo.Size = new Size(200, 21);
            this.Button_Add.Location = new Point(144, 84);
            this.Button_Add.Name = "Button_Add";
            this.Button_Add.Size = new Size(75, 23);
            this.Button_Add.Text = "新增";
            this.Button_Add.Click += new EventHandler(this.Button_Add_Click);
            this.Button_OK.Location = new Point(225, 84);
            this.Button_OK.Name = "Button_OK";
            this.Button_OK.Size = new Size(75, 23);
            this.Button_OK.Text = "关闭";
            this.Button_OK.Click += new EventHandler(this.Button_OK_Click);
            this.ClientSize = new Size(320, 122);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBox_ProName);
            this.Controls.Add(this.labelMemo);
            this.Controls.Add(this.textBox_Memo);
            this.Controls.Add(this.Button_Add);
            this.Controls.Add(this.Button_OK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmProjectCreat";
            this.Text = "新建子工程";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// nameValues alternates parameter name and value, and an odd trailing entry is ignored.
        /// For example, Execute(sql, ":a", 1, ":b", 2) binds two parameters. The result is the
        /// number of rows affected.
        /// </summary>
        private int Execute(string sql, params object[] nameValues)
        {
            using (OracleCommand cmd = new OracleCommand(sql, DbUtil.GetInstance.Connection))
            {
                for (int i = 0; i + 1 < nameValues.Length; i += 2)
                    cmd.Parameters.Add(new OracleParameter((string)nameValues[i], nameValues[i + 1]));
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds the sub-project: a name not yet used under this edition, the next P_ID, the server
        /// time, and its link to the edition.
        /// </summary>
        private void Button_Add_Click(object sender, EventArgs e)
        {
            string name = textBox_ProName.Text.Trim();
            // A blank name is ignored without any message.
            if (name == "")
                return;
            using (OracleCommand cmd = new OracleCommand("select count(*) from version_project p, Version_Edition_Project ep where ep.P_ID = p.P_ID and ep.E_ID = :eid and p.P_Name = :name", DbUtil.GetInstance.Connection))
            {
                cmd.Parameters.Add(new OracleParameter(":eid", m_E_ID));
                cmd.Parameters.Add(new OracleParameter(":name", name));
                // A count above zero means the name is already used under this edition; the same
                // name under another edition is allowed.
                if (Convert.ToInt64(cmd.ExecuteScalar()) > 0)
                {
                    XtraMessageBox.Show("子工程名重复，请重新输入！", "注意");
                    return;
                }
            }
            object max = DbUtil.GetInstance.ExecuteScalar("SELECT max(P_ID) FROM version_project");
            // The next id is max plus one, so a max of 41 gives 42. An empty table gives null or
            // DBNull, which starts the ids at 0.
            long pid = (max == null || Convert.IsDBNull(max)) ? 0 : Convert.ToInt64(max) + 1;
            // The time comes from the server clock, and the History column is always written with
            // the same fixed literal.
            Execute("insert into version_project (P_ID,P_Name,P_Time,P_DESCRIBE,History,DataBaseID) values(:pid,:name,:time,:des,'否',:db)",
                ":pid", pid.ToString(), ":name", name, ":time", DbUtil.GetInstance.GetServerNowDateStr(), ":des", textBox_Memo.Text.Trim(), ":db", m_DataBaseID);
            // The link row is written after the project row it refers to.
            Execute("insert into Version_Edition_Project (E_ID,P_ID) values(:eid,:pid)", ":eid", m_E_ID, ":pid", pid.ToString());
            XtraMessageBox.Show("子工程创建成功！", "消息");
            // The fields are cleared only after both inserts.
            textBox_ProName.Text = "";
            textBox_Memo.Text = "";
        }

        private void Button_OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
