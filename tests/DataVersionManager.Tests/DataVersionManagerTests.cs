using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using Elredex.Pipe.PipeCheck;
using Xunit;
using ZenroZo.FrameWork;

namespace DataVersionManager.Tests
{
    /// <summary>
    /// DCIDataVersionManager as 023's 打开默认地图 calls it after loading the default map, from the program's start: the
    /// map's versioned layers (the sample's, with STARTTIME and ENDTIME) show the current data (start time at or before
    /// the server time, end time after it) and the clause is kept for the queries of the other parts; and as 023's
    /// 数据版本管理 shows it, its roll-back of the sample's pipe classes.
    /// </summary>
    public class DataVersionManagerTests
    {
        [Fact]
        public void OpenDefaultMap_FiltersTheVersionedLayersToTheCurrentData()
        {
            MainForm form = ProgramStart.Start();
            try
            {
                UserInput user = new UserInput(form);
                user.Ribbon("打开默认地图");

                IFeatureLayer pipes = Enumerable.Range(0, user.Map.LayerCount).Select(i => user.Map.get_Layer(i)).OfType<IFeatureLayer>().Single(l => l.Name == "给水管点");
                string where = ((IFeatureLayerDefinition)pipes).DefinitionExpression;
                Assert.Equal(where, Global.CurVersionWhereClause);
                Assert.Matches(@"^STARTTIME <= '\d{14}' AND ENDTIME > '\d{14}'$", where);
                Assert.Equal(8, pipes.FeatureClass.FeatureCount(null));
            }
            finally { ProgramStart.Close(form); }
        }

        // Runs SQL text on one of the program's database files (under the test's bin/, which the program folder links to).
        private static string Sql(string db, string sql)
        {
            System.Diagnostics.Process sqlite = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("sqlite3", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, db) + "\"")
                { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false });
            sqlite.StandardInput.Write(sql);
            sqlite.StandardInput.Close();
            string output = sqlite.StandardOutput.ReadToEnd();
            sqlite.WaitForExit();
            return output;
        }

        // The rows of the sample's pipe classes (water, gas, rain) with their times, and the time points.
        private static string State()
        {
            return string.Concat(new[] { "SSPOINT", "SSLINE", "TRPOINT", "TRLINE", "YSPOINT", "YSLINE" }.Select(c =>
                Sql("sde/PipeSDE.db", "SELECT '" + c + "', OBJECTID, STARTTIME, ENDTIME FROM \"SDE." + c + "_QDGX\" ORDER BY OBJECTID;")))
                + Sql("oracle/PipeCheck.db", "SELECT time, p_id FROM version_time ORDER BY time;");
        }

        private static readonly string[] Asked = { "版本回溯操作将数据回退到一个历史时刻版本（时刻标识取选定版本），并删除其中的冗余数据（不包括已迁移至历史库的数据）。此操作不可逆，是否继续进行？", "版本回溯操作已完成！" };

        // 数据版本管理: the sub-database 地下管线, its time point 20210701000000 clicked, 时间点回溯 (the question answered
        // OK); the messages shown.
        private static List<string> RollBack(MainForm form)
        {
            UserInput user = new UserInput(form);
            bool pressed = false;
            Dialogs dialogs;
            using (dialogs = new Dialogs(null, f =>
            {
                if (pressed) return;
                pressed = true;
                f.BeginInvoke((Action)delegate
                {
                    Func<string, object> field = name => f.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    ((DevExpress.XtraEditors.ComboBoxEdit)field("comboBox_DataBase")).SelectedIndex = 0;
                    TreeNode node = ((TreeView)field("treeView1")).Nodes[0].Nodes[0].Nodes[1].Nodes.Cast<TreeNode>().Single(n => n.Text == "20210701000000");
                    f.GetType().GetMethod("treeView1_NodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { node.TreeView, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
                    ((DevExpress.XtraEditors.SimpleButton)field("button_Back")).PerformClick();
                    f.Close();
                });
            }))
                user.Ribbon("数据版本管理");
            return dialogs.Messages;
        }

        /// <summary>
        /// 数据版本管理's 时间点回溯 to GC2020-002's first time point (20210701000000) after a later one, 20211015093000, at
        /// which the gas line Q9-Q10 and the rain line Y4-Y2 were measured anew (their rows ended then, their new rows
        /// started then) and the water line J1-J2 entered twice went to history: every pipe class is as it was then.
        /// </summary>
        [Fact]
        public void TimePointRollBack_GivesEveryPipeClassBackAsItWasThen()
        {
            Dictionary<string, byte[]> kept = ProgramStart.KeepDatabases();
            string before = State();
            Sql("sde/PipeSDE.db", @"
                UPDATE ""SDE.SSLINE_QDGX"" SET ENDTIME = '20211015093000' WHERE OBJECTID = 7;
                CREATE TEMP TABLE renewed AS SELECT * FROM ""SDE.TRLINE_QDGX"" WHERE OBJECTID = 8;
                UPDATE renewed SET OBJECTID = 9, STARTTIME = '20211015093000';
                INSERT INTO ""SDE.TRLINE_QDGX"" SELECT * FROM renewed;
                UPDATE ""SDE.TRLINE_QDGX"" SET ENDTIME = '20211015093000' WHERE OBJECTID = 8;
                DROP TABLE renewed;
                CREATE TEMP TABLE renewed AS SELECT * FROM ""SDE.YSLINE_QDGX"" WHERE OBJECTID = 3;
                UPDATE renewed SET OBJECTID = 4, STARTTIME = '20211015093000';
                INSERT INTO ""SDE.YSLINE_QDGX"" SELECT * FROM renewed;
                UPDATE ""SDE.YSLINE_QDGX"" SET ENDTIME = '20211015093000' WHERE OBJECTID = 3;");
            Sql("oracle/PipeCheck.db", "INSERT INTO version_time VALUES ('20211015093000', '2', 'admin', 'localhost', '127.0.0.1', '否', '1');");
            Assert.NotEqual(before, State());
            MainForm form = ProgramStart.Start("admin", "admin", "1");
            try
            {
                List<string> messages = RollBack(form);

                // The new rows of the gas and rain lines are gone, the ended ones of the water, gas and rain lines in force
                // again, and the later time point is no more.
                Assert.Equal(before, State());
                Assert.Equal(Asked, messages);
            }
            finally
            {
                ProgramStart.Close(form);
                ProgramStart.PutBack(kept);
            }
        }

        /// <summary>
        /// 时间点回溯 of 地下管线 when its layers include the background sheet index INDEX500 (named without the
        /// sub-database's postfix _QDGX): a sheet added after the time point is taken back too.
        /// </summary>
        [Fact]
        public void TimePointRollBack_TakesBackTheSheetIndexUnderItsOwnName()
        {
            Dictionary<string, byte[]> kept = ProgramStart.KeepDatabases();
            Sql("oracle/PipeCheck.db", "INSERT INTO COMPARISON (SHPLAYERNAME, DATABASEID) VALUES ('INDEX500', '1');");
            // A sheet added at a later time point.
            Sql("sde/PipeSDE.db", "INSERT INTO \"SDE.INDEX500\" SELECT 5, SHAPE, TFH, TFMC, '20211015093000', ENDTIME FROM \"SDE.INDEX500\" WHERE OBJECTID = 1;");
            Sql("oracle/PipeCheck.db", "INSERT INTO version_time VALUES ('20211015093000', '2', 'admin', 'localhost', '127.0.0.1', '否', '1');");
            MainForm form = ProgramStart.Start("admin", "admin", "1");
            try
            {
                Assert.Equal(Asked, RollBack(form));
                Assert.Equal("4\n", Sql("sde/PipeSDE.db", "SELECT max(OBJECTID) FROM \"SDE.INDEX500\";"));
            }
            finally
            {
                ProgramStart.Close(form);
                ProgramStart.PutBack(kept);
            }
        }
    }
}
