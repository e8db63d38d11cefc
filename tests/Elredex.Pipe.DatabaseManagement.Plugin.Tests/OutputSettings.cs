using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DCIWindows;
using Xunit;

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
}
