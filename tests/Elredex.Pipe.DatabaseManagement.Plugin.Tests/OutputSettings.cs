using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DCIWindows;
using Xunit;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.DatabaseManagement.Plugin.Tests
{
    /// <summary>数据库管理输出设置 as a user works it (023 SCSZFrm).</summary>
    internal static class OutputSettings
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>Picks the presets in turn in the output's list (its field name), ticks the layers by their class, 保存 (the
        /// box 保存成功！) and closes the form.</summary>
        public static void Save(UserInput user, string list, string[] presets, params string[] classes)
        {
            user.Ribbon("数据库管理输出设置");
            SCSZFrm frm = Application.OpenForms.OfType<SCSZFrm>().Single();
            DevExpress.XtraEditors.ComboBoxEdit combo = (DevExpress.XtraEditors.ComboBoxEdit)typeof(SCSZFrm).GetField(list, Any).GetValue(frm);
            foreach (string preset in presets)
                combo.SelectedItem = combo.Properties.Items.Cast<object>().Single(i => i.ToString() == preset);
            TreeView tree = (TreeView)typeof(SCSZFrm).GetField("treeView1", Any).GetValue(frm);
            foreach (string name in classes)
                tree.Nodes.Find(name, true).Single().Checked = true;
            using (Dialogs dialogs = new Dialogs(null))
            {
                typeof(SCSZFrm).GetMethod("simpleButton1_Click", Any).Invoke(frm, new object[] { frm, EventArgs.Empty });
                Application.DoEvents();
                Assert.Equal(new[] { "保存成功！" }, dialogs.Messages);
            }
            frm.Close();
        }
    }

    /// <summary>
    /// 数据库管理输出设置 (023 SCSZFrm) from the program's start (admin admin 1), with the shipped output settings (SCSZ.xml:
    /// 图片分辨率 300).
    /// </summary>
    public class OutputSettingsTests : StartedProgram
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>A resolution that is not a whole number typed and 保存 pressed: the red 请输入正确的数字！ shows, no message
        /// box comes and SCSZ.xml stays as it was.</summary>
        [Fact]
        public void OutputSettings_SaveWithANonIntegerResolution_WarnsAndSavesNothing()
        {
            string settings = Path.Combine(Application.StartupPath, "SCSZ.xml");
            byte[] shipped = File.ReadAllBytes(settings);
            try
            {
                user.Ribbon("数据库管理输出设置");
                SCSZFrm frm = Application.OpenForms.OfType<SCSZFrm>().Single();
                ((DevExpress.XtraEditors.TextEdit)typeof(SCSZFrm).GetField("textEdit1", Any).GetValue(frm)).Text = "3.5";
                bool warned;
                using (Dialogs dialogs = new Dialogs(null))
                {
                    try
                    {
                        typeof(SCSZFrm).GetMethod("simpleButton1_Click", Any).Invoke(frm, new object[] { frm, EventArgs.Empty });
                        Application.DoEvents();
                        warned = ((DevExpress.XtraEditors.LabelControl)typeof(SCSZFrm).GetField("labelControl2", Any).GetValue(frm)).Visible;
                    }
                    finally { frm.Close(); }
                    Assert.Empty(dialogs.Messages);
                }
                Assert.True(warned);
                Assert.Equal(shipped, File.ReadAllBytes(settings));
            }
            finally { File.WriteAllBytes(settings, shipped); }
        }
    }

    /// <summary>
    /// The output settings forms started on an SCSZ.xml in which no output has a preset chosen (每个 是否选中 false), as
    /// the start reads it (the shipped file is put back after each test).
    /// </summary>
    public class OutputSettingsWithoutChosenPresetsTests : StartedProgram
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        // bin/'s file, to which the program folder's SCSZ.xml links: written before the start reads it.
        private static readonly string Settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SCSZ.xml");
        private readonly byte[] shipped = NoPresetChosen();

        private static byte[] NoPresetChosen()
        {
            byte[] shipped = File.ReadAllBytes(Settings);
            File.WriteAllText(Settings, File.ReadAllText(Settings).Replace("<是否选中>true</是否选中>", "<是否选中>false</是否选中>"));
            return shipped;
        }

        public override void Dispose()
        {
            base.Dispose();
            File.WriteAllBytes(Settings, shipped);
        }

        /// <summary>The 点线表 preset 工程 picked, the other outputs left without one: 保存 saves it, the others stay unchosen.</summary>
        [Fact]
        public void OutputSettings_SaveWithOnlyOnePresetPicked_SavesIt()
        {
            OutputSettings.Save(user, "comboBoxEdit1", new[] { "工程" });

            SCSZClass saved = Elredex.Framework.ObjectXMLSerializer<SCSZClass>.Load(Settings);
            Assert.Equal("工程", saved.BZDXBLIST[0].BZDXBXX.Single(p => p.SFXZ).GCM);
            Assert.DoesNotContain(saved.CADLIST[0].CADXX, p => p.SFXZ);
            Assert.DoesNotContain(saved.GISLIST[0].GISXX, p => p.SFXZ);
        }

        /// <summary>发布数据输出设置 opened with no 发布 preset chosen: 保存 saves, choosing none.</summary>
        [Fact]
        public void PublishOutputSettings_Save_SavesWithNoPresetChosen()
        {
            user.Ribbon("发布数据输出设置");
            SCSZFrm1 frm = Application.OpenForms.OfType<SCSZFrm1>().Single();
            using (Dialogs dialogs = new Dialogs(null))
            {
                try
                {
                    typeof(SCSZFrm1).GetMethod("simpleButton1_Click", Any).Invoke(frm, new object[] { frm, EventArgs.Empty });
                    Application.DoEvents();
                }
                finally { frm.Close(); }
                Assert.Equal(new[] { "保存成功！" }, dialogs.Messages);
            }

            SCSZClass saved = Elredex.Framework.ObjectXMLSerializer<SCSZClass>.Load(Settings);
            Assert.Equal(300, saved.SCFBL);
            Assert.DoesNotContain(saved.FBSJLIST[0].FBSJXX, p => p.SFXZ);
        }
    }
}
