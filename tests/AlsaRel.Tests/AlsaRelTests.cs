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
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using Mono.Data.Sqlite;
using Xunit;
using ZenroZo.FrameWork;
using ZenroZo.Security;
using ZenroZo.Utility;

namespace AlsaRel.Tests
{
    /// <summary>
    /// Part 012 as the other parts and the host call it: the operation log, rights lookups, trimming a bar manager
    /// by the user's rights, and the forms Manger opens, on a fresh copy of the shipped Oracle-side tables.
    /// </summary>
    public class AlsaRelTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private static readonly string DbFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tests012", "alsarel.db");

        public AlsaRelTests()
        {
            // The shipped tables (sysvalueset, the SECURITY_* tables), user zhangsan (id 1, password 123456) and
            // the pipe database 1 logged in, as the host's login leaves them.
            Directory.CreateDirectory(Path.GetDirectoryName(DbFile));
            File.WriteAllBytes(DbFile, new byte[0]);
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "024_ElredexPipePipeCheck", "data", "oracle");
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + DbFile))
            {
                conn.Open();
                foreach (string f in new[] { "PipeCheck.db.sql", "012_Security.sql" })
                    new SqliteCommand(File.ReadAllText(Path.Combine(data, f)), conn).ExecuteNonQuery();
            }
            OracleConnection con = new OracleConnection("user id=u;password=p;data source=ALSARELTEST");
            con.Open();
            DbUtil.GetInstance.SetOraCon(con);
            Exec("insert into SECURITY_USER (USER_ID,USER_NAME,USER_PWD,USER_ENABLEFLAG) values (1,'zhangsan','123456',1)");
            Global.CurUser = ManageModul.GetAllUserList().Cast<User>().Single();
            Global.PipeDataBaseId = "1";
        }

        private static void Exec(string sql)
        {
            DbUtil.GetInstance.ExecuteSql(sql);
        }

        private static DataTable Rows(string sql)
        {
            return DbUtil.GetInstance.GetDBTable(sql);
        }

        [Fact]
        public void AddLogInfo_AddsNumberedRowsOfTheUserToTheLog()
        {
            Assert.True(Manger.AddLogInfo("进行数据版本合并操作"));
            Assert.True(Manger.AddLogInfo("进行GDB格式输出"));

            DataTable log = Rows("select LOGID, USERLOG, COMPUTERLOG, EVENTLOG from SECURITY_LOGGER order by LOGID");
            Assert.Equal(new[] { 1, 2 }, log.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])));
            Assert.All(log.Rows.Cast<DataRow>(), r => Assert.Equal("zhangsan", r[1]));
            Assert.Equal(Dns.GetHostName(), log.Rows[0][2]);
            Assert.Equal("进行GDB格式输出", log.Rows[1][3]);
        }

        [Fact]
        public void IsHaveMaxRight_OnlyWhileTheUserHasNoRightsOfHisOwn()
        {
            Assert.True(ManageModul.IsHaveMaxRight(1));
            Exec("insert into SECURITY_USER_RIGHT (USER_ID,RIGHT_ID,ENABLE_FLAG) values (1,'7@7',1)");
            Assert.False(ManageModul.IsHaveMaxRight(1));
        }

        [Fact]
        public void WriteLog_PostsTheRecordAsJsonToTheLogServiceOfTheSetting()
        {
            // Nothing answers at the shipped setting (this machine): the post is refused and nothing comes back.
            LogInfo log = new LogInfo { ID = "1", USERNAME = "zhangsan", TYPE = "SYS-OP", EVENTLOG = "使用管线数据入库功能" };
            Assert.Equal("", ManageModul.WriteLog(log));

            // A log service on this machine gets the record and its answer is returned.
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:18612/SystemLog/");
                listener.Start();
                Exec("update sysvalueset set mvalue='http://127.0.0.1:18612' where keyname='LoginCheckIP'");
                string posted = null;
                Thread service = new Thread(() =>
                {
                    HttpListenerContext c = listener.GetContext();
                    posted = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd() + " " + c.Request.Url.AbsolutePath;
                    byte[] answer = Encoding.ASCII.GetBytes("ok");
                    c.Response.OutputStream.Write(answer, 0, answer.Length);
                    c.Response.Close();
                });
                service.Start();
                Assert.Equal("ok", ManageModul.WriteLog(log));
                service.Join();
                Assert.Contains("\"USERNAME\":\"zhangsan\"", posted);
                Assert.Contains("\"EVENTLOG\":\"使用管线数据入库功能\"", posted);
                Assert.EndsWith("/SystemLog/LogRecord/", posted);
            }
        }

        [Fact]
        public void LoadUserRight_HidesTheItemsGroupsAndPrintPageTheUserLacks()
        {
            // System 7's rights (RIGHT_TYPE and top link = the system number): 打开 (id 1) and 打印 (id 2,
            // MapPrint); zhangsan has only 7@1.
            Exec("insert into SECURITY_RIGHT values (1,'OpenPipe','打开','7',7,1,'1')");
            Exec("insert into SECURITY_RIGHT values (2,'MapPrint','打印','7',7,1,'1')");
            Exec("insert into SECURITY_USER_RIGHT (USER_ID,RIGHT_ID,ENABLE_FLAG) values (1,'7@1',1)");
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

            Manger.LoadUserRight(bar, tabs, Global.CurUser, "7");

            Assert.Equal(BarItemVisibility.Always, open.Visibility);
            Assert.Equal(BarItemVisibility.Never, print.Visibility);
            Assert.True(openGroup.Visible);
            Assert.False(printGroup.Visible);
            Assert.Equal(new[] { "地图" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
        }

        [Fact]
        public void ChangeUserPWD_StoresTheNewPasswordOfTheUserLoggedIn()
        {
            bool done = false;
            using (Dialogs dialogs = new Dialogs(null, f =>
            {
                if (done) return;
                done = true;
                TextBox[] boxes = f.Controls.OfType<TextBox>().ToArray();
                boxes[0].Text = "123456";
                boxes[1].Text = "654321";
                boxes[2].Text = "654321";
                // Clicked after the tick: the message box it opens is answered by the next ones.
                f.BeginInvoke((Action)(() => f.Controls.OfType<Button>().First(b => b.Text == "确定").PerformClick()));
            }))
            {
                Manger.ChangeUserPWD();
                Assert.Equal(new[] { "密码修改成功！" }, dialogs.Messages);
            }
            Assert.Equal("654321", Rows("select USER_PWD from SECURITY_USER where USER_ID=1").Rows[0][0]);
        }

        [Fact]
        public void RightManage_Save_EnablesOnlyTheCommandRightsTicked()
        {
            Exec("insert into SECURITY_RIGHT values (1,'OpenPipe','打开','0',1,1,'1')");
            Exec("insert into SECURITY_RIGHT values (2,'MapPrint','打印','0',1,1,'1')");
            Exec("insert into SECURITY_RIGHT values (3,'Other','其他库','0',1,1,'2')");
            string[] listed = null;
            bool done = false;
            using (Dialogs dialogs = new Dialogs(null, f =>
            {
                if (done) return;
                done = true;
                ListView all = ((FormRightManage)f).AllComRightlistView;
                listed = all.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
                all.Items[1].Checked = true;
                f.BeginInvoke((Action)(() =>
                {
                    ((Button)f.GetType().GetField("simpleButton1", Any).GetValue(f)).PerformClick();
                    f.Close();
                }));
            }))
            {
                Manger.RightManage(null);
                Assert.Equal(new[] { "保存成功！" }, dialogs.Messages);
            }
            Assert.Equal(new[] { "OpenPipe", "MapPrint" }, listed);
            DataTable flags = Rows("select RIGHT_ID, ENABLE_FLAG from SECURITY_RIGHT order by RIGHT_ID");
            Assert.Equal(new[] { 0, 1, 1 }, flags.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[1])));
        }

        [Fact]
        public void DeFineRoleRight_AddsARegionFromItsCornersShowsItAndDeletesItWithItsPoints()
        {
            AxMapControl map = new AxMapControl();
            Form host = new Form();
            host.Controls.Add(map);
            host.Show();
            Manger.DeFineRoleRight((IMapControlDefault)map.Object);
            Form form = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "FormDefinRegionRight");
            try
            {
                form.Controls.OfType<TextBox>().First().Text = "一区";
                DataTable points = (DataTable)form.Controls.OfType<DataGridView>().Single().DataSource;
                // A clockwise triangle (an outer ring), 200 by 300.
                points.Rows.Add(0, 0, 100.0, 200.0, 0);
                points.Rows.Add(0, 1, 100.0, 500.0, 0);
                points.Rows.Add(0, 2, 300.0, 500.0, 0);
                Invoke(form, "btnAdd_Click");

                ListBox rights = form.Controls.OfType<ListBox>().Single();
                Right right = (Right)rights.Items.Cast<object>().Single();
                Assert.Equal(new[] { "一区" }, ManageModul.GetRightsByType((int)PublicModul.enumRightType.Region).Cast<Right>().Select(r => r.RightName));
                IPolygon polygon = ManageModul.FindRegionRightByID(right.RightID);
                Assert.Equal(30000, ((IArea)polygon).Area, 6);

                rights.SelectedIndex = 0;
                IEnvelope extent = map.Extent;
                Assert.True(extent.XMin <= 100 && extent.XMax >= 300 && extent.YMin <= 200 && extent.YMax >= 500);

                Invoke(form, "btnDelete_Click");
                Assert.Empty(rights.Items);
                Assert.Equal(0L, Convert.ToInt64(Rows("select count(*) from SECURITY_RIGHT").Rows[0][0]));
                Assert.Equal(0L, Convert.ToInt64(Rows("select count(*) from SECURITY_REGIONRIGHT").Rows[0][0]));
            }
            finally
            {
                form.Close();
                host.Close();
            }
        }

        private static void Invoke(Form form, string handler)
        {
            form.GetType().GetMethod(handler, Any).Invoke(form, new object[] { null, EventArgs.Empty });
        }
    }
}
