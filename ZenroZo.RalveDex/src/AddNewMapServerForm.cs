/*
 * A dialog collects an alias, a map service name and an address for a WMS or ArcGIS Server
 * service, tests the connection, and inserts the service as a row in the mapservices table. Two
 * flags link the steps: hasTest records that a test has run since the last edit to any of the
 * three inputs, and pastTest records whether that test succeeded. The add handler runs a test
 * first when none is current, and it writes a row only when pastTest is true. On load the form
 * closes itself for any server type other than "WMS" or "AGS".
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenroZo.Utility;

namespace ZenroZo.RalveDex
{
    public partial class AddNewMapServerForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The constructor overwrites this default, and the value chooses both the window title and
        /// which test runs.
        /// </summary>
        private string m_ServerType = "WMS";
        /// <summary>
        /// Set by a completed test and cleared by any edit to the three inputs.
        /// </summary>
        private bool hasTest = false;
        /// <summary>
        /// Result of the latest test; the add button inserts only while this is true.
        /// </summary>
        private bool pastTest = false;

        public AddNewMapServerForm(string serverType)
        {
            InitializeComponent();
            m_ServerType = serverType;
        }

        private void AddNewMapServerForm_Load(object sender, EventArgs e)
        {
            // The comparison is exact and case-sensitive, so "wms" falls through to the else
            // branch and closes the form.
            if (m_ServerType == "WMS")
            {
                this.Text = "新添加地图服务-WMS Server";
            }
            else if (m_ServerType == "AGS")
            {
                this.Text = "新添加地图服务-ArcGIS Server";
            }
            else
            {
                base.Close();
            }
        }

        //测试
        private void bt_LoadMapServer_Click(object sender, EventArgs e)
        {
            // testConnection catches its own exceptions; this outer catch also swallows anything
            // else, so a click never raises an error into the UI.
            try
            {
                testConnection();
            }
            catch
            { }
        }

        //添加
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // This runs the test with a null sender and args; if nothing was edited since the last
            // test, that earlier pastTest result is reused instead.
            if (!hasTest)
            {
                bt_LoadMapServer_Click(null, null);
            }
            if (pastTest)
            {
                DbUtil db = new DbUtil();
                string sql = "select max(id) from mapservices";
                int id = 0;
                string numString = db.ExecuteScalar(sql).ToString();
                if (numString == "")  //如果不存在任何地图服务
                {
                    id = 0;
                }
                else
                {
                    // The scalar query runs a second time here to get the value to convert; for
                    // example a highest id of 7 gives 7.
                    id = Convert.ToInt32(db.ExecuteScalar(sql));
                }
                // The new id is one past the current maximum, so an empty table gives id 1, and
                // that id sets the default flag in the insert.
                id++;
                // The first service added is the default one, which 加载地图服务 (AddWMSCommand) loads.
                // Every text value has its single quotes doubled so a quote in the alias or
                // address cannot end the SQL literal.
                sql = "insert into mapservices  values(" + id + ",'" + EscapeSql(textEdit_ServerAliasName.Text) + "','" + EscapeSql(textEdit_ServerName.Text) + "','" + EscapeSql(richTextBox_Http.Text) + "','" + EscapeSql(m_ServerType) + "','" + (id == 1 ? "1" : "") + "')";
                // Only a return value of -1 or lower counts as failure, so a result of 0 still
                // reports success.
                int myReader = db.ExecuteSql(sql);
                if (myReader > -1)
                    DevExpress.XtraEditors.XtraMessageBox.Show("添加成功！");
                else
                    DevExpress.XtraEditors.XtraMessageBox.Show("添加失败！");
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("不允许添加未经测试的地图服务！");
            }
        }

        private static string EscapeSql(string value)
        {
            // Null becomes an empty literal, and each quote is doubled, so "it's" becomes "it''s".
            return value == null ? "" : value.Replace("'", "''");
        }

        private void testConnection()
        {
            // The wait dialog is closed on both the success path and the exception path.
            DevExpress.Utils.WaitDialogForm TestDlg = new DevExpress.Utils.WaitDialogForm("正在测试地图服务", "请稍等……");
            try
            {
                // This is cleared before the test, so an exception part-way leaves it false.
                pastTest = false;
                string serviceAlias = textEdit_ServerAliasName.Text;
                string serverNameString = textEdit_ServerName.Text;
                string httpString = richTextBox_Http.Text;
                // Both checks are independent, so any other type leaves pastTest false.
                if (m_ServerType == "WMS")
                {
                    pastTest = MapServicesClass.TestWms(httpString, serverNameString, serviceAlias);
                }
                if (m_ServerType == "AGS")
                {
                    pastTest = MapServicesClass.TestAGS(httpString, serverNameString, serviceAlias);
                }
                // This is reached only when the test returns without throwing, so after an
                // exception the next add tests again.
                hasTest = true;
                TestDlg.Close();
                if (pastTest)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("测试成功！");
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("测试失败！！");
                }
            }
            catch
            {
                TestDlg.Close();
                pastTest = false;
            }
        }


        /// <summary>
        /// Each of the three edit handlers clears only hasTest; the stale pastTest is replaced when
        /// the next add triggers a new test.
        /// </summary>
        private void textEdit_ServerAliasName_EditValueChanged(object sender, EventArgs e)
        {
            hasTest = false;
        }

        private void textEdit_ServerName_EditValueChanged(object sender, EventArgs e)
        {
            hasTest = false;
        }

        private void richTextBox_Http_TextChanged(object sender, EventArgs e)
        {
            hasTest = false;
        }
    }
}
