/*
 * Drives the logged-in main form through ribbon clicks and reflection, answers each modal screen
 * from a callback, and checks both what the screens show and what lands in the Oracle security
 * tables. Start opens MainForm through ProgramStart and must come before Click, which finds a
 * ribbon item by caption and then pumps the message loop; Dispose closes whatever session is still
 * open. A screen is answered by wrapping a callback from Once in a Dialogs scope, and
 * Dialogs.Messages is compared with the message boxes expected. Each test undoes its table changes
 * in a finally block, and the assembly attribute below runs the tests one at a time because they
 * share one database and one list of open forms.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTab;
using Elredex.Pipe.PipeCheck;
using Xunit;
using ZenroZo.FrameWork;
using ZenroZo.Security;
using ZenroZo.Utility;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlsaRel.Tests
{
    /// <summary>
    /// Part 012 from the program's start (ProgramStart, logged in): the security screens of the application menu
    /// (修改密码, 用户角色管理 with a user's rights, 权限管理, 范围权限定义, 日志管理) clicked as a user clicks them, and
    /// the log, rights and bar trimming that other parts call, on the shipped security tables. What a test adds to
    /// the tables it takes away again.
    /// </summary>
    public class AlsaRelTests : IDisposable
    {
        /// <summary>
        /// These flags reach the private fields and handlers of the forms; static members are not
        /// included, so Field and the GetMethod calls find only instance members.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// The main form of the current session; it is null when no login is open, so Dispose skips
        /// it.
        /// </summary>
        private MainForm form;

        private void Start(string account, string password)
        {
            // If the login fails, Start throws before the assignment, so form keeps its earlier
            // value.
            form = ProgramStart.Start(account, password, "1");
        }

        public void Dispose()
        {
            if (form != null) ProgramStart.Close(form);
        }

        private void Click(string item)
        {
            // The ribbon is read from MainForm's field named ribbon. First throws if no item has
            // this caption, so the test fails at the click itself.
            RibbonControl ribbon = (RibbonControl)typeof(MainForm).GetField("ribbon", Any).GetValue(form);
            // The item a user sees: its caption (标题).
            ribbon.Items.Cast<BarItem>().First(i => i.Caption == item).PerformClick();
            // Runs the messages still queued after the click returns, so their effects are in
            // place before the caller's assertions.
            Application.DoEvents();
        }

        private static void Exec(string sql)
        {
            // Runs on the application's own connection with no transaction, so the screens see the
            // change at once, and each test must undo its rows itself.
            OracleCommand cmd = new OracleCommand(sql, DbUtil.GetInstance.Connection);
            cmd.ExecuteNonQuery();
        }

        private static DataTable Rows(string sql)
        {
            return DbUtil.GetInstance.GetDBTable(sql);
        }

        private static T Field<T>(Form f, string name)
        {
            // GetField returns null for a wrong name, and GetValue then throws
            // NullReferenceException, so a renamed field shows up as that error.
            return (T)f.GetType().GetField(name, Any).GetValue(f);
        }

        /// <summary>Answers the first modal form of the given type once: the answer runs after the tick that found it.</summary>
        private static Action<Form> Once(string formType, Action<Form> answer)
        {
            // The returned delegate keeps this flag between calls, so a second form of the type,
            // or the same form reported again, is ignored.
            bool done = false;
            return f =>
            {
                if (done || f.GetType().Name != formType) return;
                done = true;
                // Posting the answer to the form's own message loop lets the form finish opening
                // before the answer runs, instead of running inside the code that reported it.
                f.BeginInvoke((Action)(() => answer(f)));
            };
        }

        private void ChangePassword(string oldPassword, string newPassword)
        {
            using (Dialogs dialogs = new Dialogs(null, Once("FormUserManage", f =>
            {
                // The boxes are taken in Controls order as old password, new password and repeat,
                // so the form must keep its text boxes in that order.
                TextBox[] boxes = f.Controls.OfType<TextBox>().ToArray();
                boxes[0].Text = oldPassword;
                boxes[1].Text = newPassword;
                boxes[2].Text = newPassword;
                f.Controls.OfType<Button>().First(b => b.Text == "确定").PerformClick();
            })))
            {
                Click("修改密码");
                // Any other message box shown during the change makes the arrays differ and fails
                // the check.
                Assert.Equal(new[] { "密码修改成功！" }, dialogs.Messages);
            }
        }

        [Fact]
        public void ChangePassword_IsThePasswordOfTheNextLogin()
        {
            Start("admin", "admin");
            ChangePassword("admin", "admin2");
            ProgramStart.Close(form);
            // Clearing form stops Dispose from closing this session a second time if the next
            // Start throws.
            form = null;
            try
            {
                using (Dialogs dialogs = new Dialogs(null))
                {
                    // The old password must now be refused: Start throws, and the login error is
                    // the only message shown.
                    Assert.Throws<InvalidOperationException>(() => Start("admin", "admin"));
                    Assert.Equal(new[] { "用户名或密码输入错误！" }, dialogs.Messages);
                }
            }
            finally
            {
                // The next start takes the new password, and 修改密码 there gives the old one back.
                Start("admin", "admin2");
                // This runs in finally because every later test logs in as admin with password
                // admin and would be refused otherwise.
                ChangePassword("admin2", "admin");
            }
        }

        [Fact]
        public void UserRoles_ListsRolesByNameAndSetsTheRightsOfAUserOfTheRole()
        {
            Start("admin", "admin");
            string[] roles = null, users = null;
            try
            {
                // Both lists are read before anything is selected, so the arrays hold what the
                // form showed when it opened. The user-rights button then opens FormRightList,
                // which rightForm answers.
                Action<Form> roleForm = Once("FormUserRole", r =>
                {
                    ListBox lst = Field<ListBox>(r, "lstRoles");
                    roles = lst.Items.Cast<object>().Select(lst.GetItemText).ToArray();
                    ListView members = Field<ListView>(r, "lstUsers");
                    // Column 1 of the user list holds the account name that is compared with admin
                    // below.
                    users = members.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
                    members.Items[0].Selected = true;
                    r.Controls.OfType<Button>().First(b => b.Text == "用户权限").PerformClick();
                    r.Close();
                });
                // The rights of the user picked: the page 管线检查 and its 打开点线表, saved.
                Action<Form> rightForm = Once("FormRightList", l =>
                {
                    // Single fails if the page is missing under the first root node or appears
                    // there twice.
                    TreeNode page = Field<TreeView>(l, "treeView_YHQX").Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "管线检查");
                    page.Checked = true;
                    page.Nodes.Cast<TreeNode>().Single(n => n.Text == "打开点线表").Checked = true;
                    Field<Button>(l, "simpleButton1").PerformClick();
                });
                // Every form goes to both answers; each Once ignores other form types and fires
                // only once, so each screen gets its own answer.
                using (Dialogs dialogs = new Dialogs(null, f => { roleForm(f); rightForm(f); }))
                {
                    Click("用户角色管理");
                    Assert.Equal(new[] { "保存成功！" }, dialogs.Messages);
                }
                Assert.Equal(new[] { "系统管理员", "检查员" }, roles);
                Assert.Equal(new[] { "admin" }, users);
                // The page and its command are saved as RIGHT_ID 1@1 and 1@2 for USER_ID 0, the id
                // the cleanup below also deletes.
                Assert.Equal(new[] { "1@1", "1@2" }, Rows("select RIGHT_ID from SECURITY_USER_RIGHT where USER_ID=0 order by RIGHT_ID").Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            }
            finally
            {
                Exec("delete from SECURITY_USER_RIGHT where USER_ID=0");
            }
        }

        [Fact]
        public void RightManage_EnablesOnlyTheCommandRightsTicked()
        {
            Start("admin", "admin");
            string[] listed = null;
            try
            {
                using (Dialogs dialogs = new Dialogs(null, Once("FormRightManage", f =>
                {
                    ListView all = ((FormRightManage)f).AllComRightlistView;
                    listed = all.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
                    // Ticks every row except MapPrint, so after the save only that right should
                    // have ENABLE_FLAG 0.
                    foreach (ListViewItem item in all.Items) item.Checked = item.SubItems[1].Text != "MapPrint";
                    // Calls the save handler directly with a null sender and no button click.
                    f.GetType().GetMethod("simpleButton1_Click", Any).Invoke(f, new object[] { null, EventArgs.Empty });
                    f.Close();
                })))
                {
                    Click("权限管理");
                    Assert.Equal(new[] { "保存成功！" }, dialogs.Messages);
                }
                // Each page name is listed first, followed by its commands.
                Assert.Equal(new[] { "管线检查", "OpenPipeDatabaseCommand", "PropertyCheckCommand", "地图工程", "OpenProjectClass", "MapPrint" }, listed);
                Assert.Equal(new[] { "MapPrint" }, Rows("select RIGHT_NAME from SECURITY_RIGHT where ENABLE_FLAG=0").Rows.Cast<DataRow>().Select(r => r[0]));
            }
            finally
            {
                // Re-enables every right, not only MapPrint, on the assumption that all shipped
                // rights start enabled.
                Exec("update SECURITY_RIGHT set ENABLE_FLAG=1");
            }
        }

        [Fact]
        public void RightManage_TicksTheRightsNamedInTheDefaultProjectOfTheUserLoggedIn()
        {
            Start("admin", "admin");
            // The default project is a list of right names separated by semicolons; the rows the
            // form ticks must be exactly those two.
            Exec("update SECURITY_USER set USER_DEFAULTPROJECT='OpenPipeDatabaseCommand;PropertyCheckCommand' where USER_ID=0");
            string[] ticked = null;
            try
            {
                using (new Dialogs(null, Once("FormRightManage", f =>
                {
                    ticked = ((FormRightManage)f).AllComRightlistView.Items.Cast<ListViewItem>().Where(i => i.Checked).Select(i => i.SubItems[1].Text).ToArray();
                    f.Close();
                })))
                    Click("权限管理");
                Assert.Equal(new[] { "OpenPipeDatabaseCommand", "PropertyCheckCommand" }, ticked);
            }
            finally
            {
                // Resets the value to NULL on the assumption that NULL is the shipped value the
                // other tests expect.
                Exec("update SECURITY_USER set USER_DEFAULTPROJECT=NULL where USER_ID=0");
            }
        }

        [Fact]
        public void DefineRegionRight_AddsARegionFromItsCornersShowsItOnTheMapAndDeletesIt()
        {
            Start("admin", "admin");
            Click("范围权限定义");
            // This form opens without blocking, so it is found among the open forms right after
            // the click rather than through Dialogs. Single fails if it did not open or opened
            // twice.
            Form f = Application.OpenForms.Cast<Form>().Single(o => o.GetType().Name == "FormDefinRegionRight");
            try
            {
                Field<TextBox>(f, "txtName").Text = "一区";
                DataTable points = (DataTable)Field<DataGridView>(f, "grdPoints").DataSource;
                // A triangle 200 by 300 in the sample area.
                points.Rows.Add(0, 0, 40100.0, 30100.0, 0);
                // The rows differ only in the second value (0, 1, 2) and the coordinates; the x
                // values span 40100 to 40300 and the y values 30100 to 30400.
                points.Rows.Add(0, 1, 40100.0, 30400.0, 0);
                points.Rows.Add(0, 2, 40300.0, 30400.0, 0);
                f.GetType().GetMethod("btnAdd_Click", Any).Invoke(f, new object[] { null, EventArgs.Empty });

                ListBox rights = Field<ListBox>(f, "lstRights");
                Assert.Equal(new[] { "一区" }, rights.Items.Cast<object>().Select(rights.GetItemText));
                // The count covers the whole table, so the table must hold no region rows before
                // the test; three corners give four rows here.
                Assert.Equal(4L, Convert.ToInt64(Rows("select count(*) from SECURITY_REGIONRIGHT").Rows[0][0]));
                rights.SelectedIndex = 0;
                // Selecting the entry moves the map, and the extent must cover the corner box from
                // x 40100 to 40300 and y 30100 to 30400.
                ESRI.ArcGIS.Geometry.IEnvelope extent = Global.MapControl.Extent;
                Assert.True(extent.XMin <= 40100 && extent.XMax >= 40300 && extent.YMin <= 30100 && extent.YMax >= 30400);

                f.GetType().GetMethod("btnDelete_Click", Any).Invoke(f, new object[] { null, EventArgs.Empty });
                Assert.Empty(rights.Items);
                // Deleting the selected region empties both the list and the table.
                Assert.Equal(0L, Convert.ToInt64(Rows("select count(*) from SECURITY_REGIONRIGHT").Rows[0][0]));
            }
            finally
            {
                f.Close();
            }
        }

        [Fact]
        public void LogManager_ShowsTheLogOfTheJobsAndDeletesTheRecordsPicked()
        {
            Start("admin", "admin");
            // The entry an output writes (010, 023 call Manger.AddLogInfo after their job).
            Assert.True(Manger.AddLogInfo("进行GDB格式输出"));
            // The new record is taken to be the one with the largest LOGID, which holds only if
            // nothing else writes a log record meanwhile.
            int id = Convert.ToInt32(Rows("select max(LOGID) from SECURITY_LOGGER").Rows[0][0]);
            string[] shown = null;
            using (new Dialogs(null, Once("FormLogManager", f =>
            {
                DataGridView grid = Field<DataGridView>(f, "grdLog");
                // Cell 0 holds the log id; cells 1, 2 and 5 are checked below as the account, the
                // host name and the event text.
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells[0].Value) == id);
                shown = row.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray();
                grid.ClearSelection();
                // Only this row is selected, so the delete handler removes only the record the
                // test wrote.
                row.Selected = true;
                f.GetType().GetMethod("btnDelete_Click", Any).Invoke(f, new object[] { null, EventArgs.Empty });
                f.Close();
            })))
                Click("日志管理");
            Assert.Equal("admin", shown[1]);
            Assert.Equal(Dns.GetHostName(), shown[2]);
            Assert.Equal("进行GDB格式输出", shown[5]);
            Assert.Equal(0L, Convert.ToInt64(Rows("select count(*) from SECURITY_LOGGER where LOGID=" + id).Rows[0][0]));
        }

        [Fact]
        public void IsHaveMaxRight_OnlyWhileTheUserHasNoRightsOfHisOwn()
        {
            Start("zhangsan", "123456");
            try
            {
                // While user 1 has no rows in SECURITY_USER_RIGHT it counts as having the maximum
                // right, and a single inserted row ends that.
                Assert.True(ManageModul.IsHaveMaxRight(Global.CurUser.UserID));
                Exec("insert into SECURITY_USER_RIGHT (USER_ID,RIGHT_ID,ENABLE_FLAG) values (1,'7@7',1)");
                Assert.False(ManageModul.IsHaveMaxRight(Global.CurUser.UserID));
            }
            finally
            {
                Exec("delete from SECURITY_USER_RIGHT where USER_ID=1");
            }
        }

        [Fact]
        public void WriteLog_PostsTheRecordAsJsonToTheLogServiceOfTheSetting()
        {
            Start("zhangsan", "123456");
            // Nothing answers at the shipped setting (this machine): the post is refused and nothing comes back.
            LogInfo log = new LogInfo { ID = "1", USERNAME = "zhangsan", TYPE = "SYS-OP", EVENTLOG = "使用管线数据入库功能" };
            // An empty string is what WriteLog returns when the post is refused.
            Assert.Equal("", ManageModul.WriteLog(log));

            // A log service on this machine gets the record and its answer is returned.
            string shipped = Convert.ToString(DbUtil.GetInstance.ExecuteScalar("select mvalue from sysvalueset where keyname='LoginCheckIP'"));
            using (HttpListener listener = new HttpListener())
            {
                // The prefix must match the path WriteLog posts to under the base URL written into
                // the setting on the next lines.
                listener.Prefixes.Add("http://127.0.0.1:18612/SystemLog/");
                listener.Start();
                Exec("update sysvalueset set mvalue='http://127.0.0.1:18612' where keyname='LoginCheckIP'");
                try
                {
                    string posted = null;
                    Thread service = new Thread(() =>
                    {
                        // GetContext blocks until one request arrives; the thread serves that
                        // single request and ends, so Join returns after it.
                        HttpListenerContext c = listener.GetContext();
                        // Body and URL path are joined with a space, so the checks below find the
                        // JSON fields with Contains and the path with EndsWith.
                        posted = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd() + " " + c.Request.Url.AbsolutePath;
                        byte[] answer = Encoding.ASCII.GetBytes("ok");
                        c.Response.OutputStream.Write(answer, 0, answer.Length);
                        c.Response.Close();
                    });
                    service.Start();
                    // WriteLog returns the service's response body, here the two letters written
                    // by the listener thread.
                    Assert.Equal("ok", ManageModul.WriteLog(log));
                    service.Join();
                    Assert.Contains("\"USERNAME\":\"zhangsan\"", posted);
                    Assert.Contains("\"EVENTLOG\":\"使用管线数据入库功能\"", posted);
                    Assert.EndsWith("/SystemLog/LogRecord/", posted);
                }
                finally
                {
                    Exec("update sysvalueset set mvalue='" + shipped + "' where keyname='LoginCheckIP'");
                }
            }
        }

        [Fact]
        public void LoadUserRight_HidesTheItemsGroupsAndPrintPageTheUserLacks()
        {
            Start("zhangsan", "123456");
            // System 7's rights (RIGHT_TYPE and top link = the system number): 打开 (id 101) and 打印 (id 102,
            // MapPrint); zhangsan has only 7@101.
            Exec("insert into SECURITY_RIGHT values (101,'OpenPipe','打开','7',7,1,'1')");
            Exec("insert into SECURITY_RIGHT values (102,'MapPrint','打印','7',7,1,'1')");
            Exec("insert into SECURITY_USER_RIGHT (USER_ID,RIGHT_ID,ENABLE_FLAG) values (1,'7@101',1)");
            try
            {
                // The bar items, ribbon groups and tab pages are built here rather than taken from
                // the main form, so only the two rights inserted above decide what stays visible.
                BarManager bar = new BarManager();
                BarButtonItem open = new BarButtonItem { Name = "OpenPipe" };
                BarButtonItem print = new BarButtonItem { Name = "MapPrint" };
                bar.Items.Add(open);
                bar.Items.Add(print);
                RibbonPageGroup openGroup = new RibbonPageGroup("数据");
                RibbonPageGroup printGroup = new RibbonPageGroup("打印");
                openGroup.ItemLinks.Add(open);
                printGroup.ItemLinks.Add(print);
                XtraTabControl tabs = new XtraTabControl();
                tabs.TabPages.Add("地图");
                tabs.TabPages.Add("打印");

                // The last argument is the system number, the same 7 that the inserted rights
                // carry.
                Manger.LoadUserRight(bar, tabs, Global.CurUser, "7");

                Assert.Equal(BarItemVisibility.Always, open.Visibility);
                // The print item has no matching user right, so it is hidden, its group has no
                // visible item left and is hidden too, and the tab page titled 打印 is removed.
                Assert.Equal(BarItemVisibility.Never, print.Visibility);
                Assert.True(openGroup.Visible);
                Assert.False(printGroup.Visible);
                Assert.Equal(new[] { "地图" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            }
            finally
            {
                // Removes both inserted rights and every user-right row of user 1, including the
                // one added above.
                Exec("delete from SECURITY_RIGHT where RIGHT_ID in (101,102)");
                Exec("delete from SECURITY_USER_RIGHT where USER_ID=1");
            }
        }
    }
}
