/*
 * Opens the default map and clicks 数据入库. The Dialogs handler then reads, through reflection on
 * private fields, the settings form's tree of target datasets and the layers under 燃气, and cancels
 * the form.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Elredex.Pipe.PipeCheck;
using Xunit;

namespace PelvaLix.Tests
{
    /// <summary>
    /// 数据入库 (023 MDBImport, 007's import settings) from the program's own start (README: admin admin 1), clicked on
    /// the 数据库管理 ribbon.
    /// </summary>
    public class DataImportJobsTests : StartedProgram
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        [Fact]
        public void DataImport_ListsTheTargetSubDatabasesDatasets()
        {
            user.Ribbon("打开默认地图");
            string[] datasets = null, layers = null;
            using (Dialogs dialogs = new Dialogs(null, f =>
            {
                TreeView tree = (TreeView)f.GetType().GetField("treeView1", Any).GetValue(f);
                // Each top node's children are flattened to "top/child", so the four expected
                // entries sit under the single 地下管线 node.
                datasets = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>().Select(d => n.Text + "/" + d.Text)).ToArray();
                // Each dataset lists its own layers.
                layers = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "燃气").Nodes.Cast<TreeNode>().Select(l => l.Text).ToArray();
                // Cancelling ends the run at reading the form; no import settings are confirmed.
                f.DialogResult = DialogResult.Cancel;
            }))
            {
                user.Ribbon("数据入库");
                Assert.Empty(dialogs.Messages);
            }

            Assert.Equal(new[] { "地下管线/给水", "地下管线/燃气", "地下管线/规划", "地下管线/排水" }, datasets);
            Assert.Equal(new[] { "燃气管点", "燃气管线" }, layers);
        }
    }
}
