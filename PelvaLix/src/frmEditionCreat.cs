/*
 * Lets the user manage the editions of one database. It lists the editions that have not been
 * ended, and it adds, renames, deletes or ends them by building SQL strings and running them
 * through the shared DbUtil instance. The database ID given to the constructor filters every
 * listing and duplicate check. Selecting a list entry copies its name and description into the two
 * text boxes, which the add and modify handlers then read. Each change clears the list and calls
 * LoadData again, because LoadData only appends items.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows;
using ZenroZo.Utility;
using ComStructEnumLib;
using ZenroZo.Security;
using DevExpress.XtraEditors;

namespace PelvaLix
{
    public partial class frmEditionCreat : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Database ID passed to the constructor; it appears in the WHERE clause of each listing
        /// and duplicate query and is stored with each new edition row.
        /// </summary>
        private string m_DataBaseID;
        public frmEditionCreat(string DataBaseID)
        {
            InitializeComponent();
            m_DataBaseID = DataBaseID;
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal; for example,
        /// it's becomes it''s. A null value gives an empty string.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void frmProjectCreat_Load(object sender, EventArgs e)
        {
            LoadData();
            
        }
        private void LoadData()
        {
            // Editions whose end column is '是' have been ended through Button_Complete_Click, and
            // this query leaves them out.
            string strSql = "SELECT distinct E_Name,E_DESCRIBE,E_ID FROM Version_Edition where end<>'是' and DataBaseID='" + m_DataBaseID + "'";
            DataTable dt = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable(strSql);
            comboItem myItem;
            foreach (DataRow dr in dt.Rows)
            {
                // Each item keeps the name, the description for the memo box, and the ID that the
                // modify, delete and end handlers use as the key.
                myItem = new comboItem();
                myItem.msgStr = dr["E_Name"].ToString();
                myItem.tagStr = dr["E_DESCRIBE"].ToString();
                myItem.keyStr = dr["E_ID"].ToString();
                listBoxControl1.Items.Add(myItem);
            }
        }

        private void listBoxControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxControl1.SelectedItem != null)
            {
                textBox_ProName.Text = listBoxControl1.SelectedItem.ToString();
                // The cast assumes every list item was added by LoadData.
                textBox_Memo.Text = ((comboItem)(listBoxControl1.SelectedItem)).tagStr;
            }
        }

        private void Button_Add_Click(object sender, EventArgs e)
        {
            // An empty or blank name makes the click do nothing, and no message is shown.
            if (textBox_ProName.Text.Trim()=="")
            {
                return;
            }
            string strSql = "SELECT distinct E_Name FROM Version_Edition where DataBaseID='" + m_DataBaseID + "'";
            DataTable dt = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable(strSql);
          
            // The comparison is exact and uses the untrimmed text, so a name that differs only in
            // case or surrounding spaces passes.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i][0].ToString()== textBox_ProName.Text)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("工程名重复，请重新输入！", "注意");
                    return;
                }
            }

            // The maximum is taken over the whole table, not only m_DataBaseID. If the current
            // maximum is 7, the new ID is 8. On an empty table the maximum is null and the ID is
            // 0.
            strSql = "SELECT max(E_Id) FROM Version_Edition";
            dt = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable(strSql);
            long maxID;
            if (dt.Rows[0][0] == null || Convert.IsDBNull(dt.Rows[0][0]))
                maxID = 0;
            else
                maxID = (Convert.ToInt64(dt.Rows[0][0]) + 1);

            //新增
            string cmdtxt = "insert into Version_Edition (E_Time,E_DESCRIBE,E_NAME,END,HISTORY,DATABASEID,E_ID) values('" + ZenroZo.Utility.DbUtil.GetInstance.GetServerNowDateStr() + "','" + SqlEscape(textBox_Memo.Text.Trim()) + "','" + SqlEscape(textBox_ProName.Text.Trim()) + "','否','否','" + m_DataBaseID + "','" + maxID + "')";
            ZenroZo.Utility.DbUtil.GetInstance.ExecuteSql(cmdtxt);
         
            // LoadData appends items, so the list is emptied first to avoid showing entries twice.
            listBoxControl1.Items.Clear();
            LoadData();

        }

        private void Button_Mod_Click(object sender, EventArgs e)
        {
            if (listBoxControl1.SelectedItem != null)
            {
                DataTable dt = new DataTable();
                string strSql = "SELECT distinct E_NAME FROM Version_Edition where DataBaseID='" + m_DataBaseID + "'";
                dt = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable(strSql);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // While the name box still matches the selected entry the loop stops here, so
                    // saving only a changed description skips the duplicate check.
                    if (textBox_ProName.Text == listBoxControl1.SelectedItem.ToString())
                    {
                        break;
                    }
                    if (dt.Rows[i][0].ToString() == textBox_ProName.Text)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("工程名重复，请重新输入！", "注意");
                        return;
                    }
                }
                // The row is found by the ID stored in the selected item, so a rename still
                // updates the same row.
                string cmdtxt = "update Version_Edition set E_NAME='" + SqlEscape(textBox_ProName.Text) + "', E_DESCRIBE='" + SqlEscape(textBox_Memo.Text.Trim()) + "'  where E_ID='" + ((comboItem)listBoxControl1.SelectedItem).keyStr + "'";
                ZenroZo.Utility.DbUtil.GetInstance.ExecuteSql(cmdtxt);
              
                listBoxControl1.Items.Clear();
                LoadData();
            }
        }

        private void Button_Clear_Click(object sender, EventArgs e)
        {
            textBox_Memo.Text = "";
            textBox_ProName.Text = "";
        }

        private void Button_Del_Click(object sender, EventArgs e)
        {
            if (listBoxControl1.SelectedItem != null)
            {
                DataTable dt = new DataTable();
                // Finds projects linked to this edition that already have rows in version_time;
                // any match blocks the delete.
                string strSql = "select d.p_id from(select p_id from Version_Edition_Project a where a.e_id="+ ((comboItem)listBoxControl1.SelectedItem).keyStr + ")c,version_time d where c.p_id=d.p_id";
                dt = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable(strSql);
                if (dt.Rows.Count > 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("该版本已经录入数据，请在版本管理中进行版本删除操作！", "注意");
                    return;
                }

                string cmdText = "";
                System.Collections.ArrayList collSql = new System.Collections.ArrayList();
                foreach (DataRow dr in dt.Rows)
                {
                    cmdText = "delete from Version_Project where p_id='" + dr[0].ToString() + "'";
                    collSql.Add(cmdText);
                }
                ZenroZo.Utility.DbUtil.GetInstance.Command(collSql);
                // The edition row is removed first, then its links in Version_Edition_Project,
                // both matched by the same ID.
                cmdText = "delete from Version_Edition where E_id='" + ((comboItem)listBoxControl1.SelectedItem).keyStr + "'";
                ZenroZo.Utility.DbUtil.GetInstance.ExecuteSql(cmdText);
                cmdText = "delete from Version_Edition_Project where E_id='" + ((comboItem)listBoxControl1.SelectedItem).keyStr + "'";
                ZenroZo.Utility.DbUtil.GetInstance.ExecuteSql(cmdText);
             
                listBoxControl1.Items.Clear();
                // Both text boxes are cleared because they still show the deleted edition.
                textBox_Memo.Text = "";
                textBox_ProName.Text = "";
                LoadData();
            }
        }

        private void Button_OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Button_Complete_Click(object sender, EventArgs e)
        {
            if (listBoxControl1.SelectedItem != null)
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("确定结束后，更新入库将不能再选择此工程。此操作不可逆，是否继续进行？", "注意", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // This check runs only after the user confirms, so a multiple selection still
                    // shows the confirmation first.
                    if (listBoxControl1.SelectedItems.Count != 1)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("请重新选择一个工程再操作！", "注意");
                        return;
                    }
                    // Setting end to '是' is what excludes the edition from LoadData, so it
                    // disappears from the list when it reloads.
                    ZenroZo.Utility.DbUtil.GetInstance.ExecuteSql("update Version_Edition set end='是' where E_id='" + ((comboItem)listBoxControl1.SelectedItem).keyStr + "'");
           
                    listBoxControl1.Items.Clear();
                    textBox_Memo.Text = "";
                    textBox_ProName.Text = "";
                    LoadData();
                }
            }
        }

    }
}
