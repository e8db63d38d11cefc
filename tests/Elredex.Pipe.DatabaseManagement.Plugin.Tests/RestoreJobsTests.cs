using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using Xunit;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.DatabaseManagement.Plugin.Tests
{
    /// <summary>
    /// 023's 恢复空间数据 from the program's own start (admin admin 1) on the sample SDE data: the backup made with 图形数据备份
    /// (its classes and datasets named without the owner, SSLINE_QDGX in JS), then restored into the SDE geodatabase.
    /// </summary>
    public class RestoreJobsTests : StartedProgram
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly string gdb = Path.Combine(Path.GetTempPath(), "restore" + Guid.NewGuid().ToString("N") + ".gdb");
        // The SDE and Oracle-side files, put back after the test: the restore writes the SDE classes' rows.
        private readonly System.Collections.Generic.Dictionary<string, byte[]> databases = ProgramStart.KeepDatabases();

        public override void Dispose()
        {
            base.Dispose();
            ProgramStart.PutBack(databases);
            if (Directory.Exists(gdb)) Directory.Delete(gdb, true);
        }

        private static void Call(Form f, string handler)
        {
            f.GetType().GetMethod(handler, Any).Invoke(f, new object[] { f, EventArgs.Empty });
        }

        [Fact]
        public void RestoreFromTheGraphicBackup_ReusesTheSdeClasses()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
            // 图形数据备份 (modal) to a file geodatabase, as its form is answered: the path, then 导出.
            bool answered = false;
            using (new Dialogs(null, f =>
            {
                if (answered) return;
                answered = true;
                f.BeginInvoke((Action)(() =>
                {
                    ((DevExpress.XtraEditors.ButtonEdit)f.GetType().GetField("buttonEditPGB", Any).GetValue(f)).EditValue = gdb;
                    Call(f, "simpleButtonDataExtract_Click");
                    f.Close();
                }));
            }))
                user.Ribbon("图形数据备份");
            Assert.True(Directory.Exists(gdb));
            string[] classes = Names((IWorkspace)Global.SdeFeatureWorkspace);

            user.Ribbon("恢复空间数据");
            Form restore = form.OwnedForms.Single(f => f.GetType().Name == "RestorNew");
            ((DevExpress.XtraEditors.RadioGroup)restore.GetType().GetField("radioGroup1", Any).GetValue(restore)).SelectedIndex = 0;
            restore.GetType().GetField("m_GdbFileName", Any).SetValue(restore, gdb);
            using (Dialogs dialogs = new Dialogs(null))
            {
                Call(restore, "simpleButton1_Click");
                Application.DoEvents();
                Assert.Equal(new[] { "数据库恢复操作不可逆，是否继续？", "成功还原空间数据库！" }, dialogs.Messages);
            }
            // The restore extracts the data: the SDE classes of the same names (SDE.SSLINE_QDGX in SDE.JS) are reused, none
            // is added, and their rows are the backup's, written anew (the same 7 rows, after OBJECTID 1-7).
            Assert.Equal(classes, Names((IWorkspace)Global.SdeFeatureWorkspace));
            ITable lines = (ITable)Global.SdeFeatureWorkspace.OpenFeatureClass("SDE.SSLINE_QDGX");
            Assert.Equal(7, lines.RowCount(null));
            Assert.Equal(7, lines.RowCount(new QueryFilterClass { WhereClause = "OBJECTID > 7" }));
        }

        /// <summary>The workspace's feature datasets, classes and tables, with the classes of each dataset.</summary>
        private static string[] Names(IWorkspace ws)
        {
            IEnumDataset all = ws.get_Datasets(esriDatasetType.esriDTAny);
            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
            for (IDataset d = all.Next(); d != null; d = all.Next())
            {
                names.Add(d.Name);
                IEnumDataset subsets = d.Subsets;
                for (IDataset c = subsets.Next(); c != null; c = subsets.Next()) names.Add(d.Name + "/" + c.Name);
            }
            return names.OrderBy(n => n).ToArray();
        }
    }
}
