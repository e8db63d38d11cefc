/*
 * Drives the query and statistics windows by hand: the constructor opens the default map, each
 * test clicks a ribbon command, and the window that command showed is found among the open forms.
 * Its private controls are filled by reflection, its event handlers are called directly, and the
 * data tables it produced are read back. Dispose closes every window a test left open, so the next
 * test's Single lookups find exactly one window.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

namespace ZenroZo.AlveZa.Tests
{
    /// <summary>
    /// 014's query and statistics windows on the shipped sample SDE data, from the program's own start (admin admin 1) and
    /// its default map: the window opened on the ribbon and filled in as a user does.
    /// </summary>
    public class QueryFormJobsTests : StartedProgram
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public QueryFormJobsTests()
        {
            user.Ribbon("打开默认地图");
        }

        /// <summary>
        /// Closes every open window except the base class's form. The list is copied with ToArray
        /// first because closing a form removes it from Application.OpenForms while it is being
        /// enumerated.
        /// </summary>
        public override void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                f.Close();
            base.Dispose();
        }

        /// <summary>
        /// Looks the field up on the runtime type only, so a private field declared on a base class
        /// is not found. An unknown name makes GetField return null, and the call then throws
        /// NullReferenceException.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        /// <summary>
        /// Passes the object itself as sender, so the handler must take (object, EventArgs or a
        /// subclass). DoEvents then processes the messages the handler posted before the test reads
        /// the form.
        /// </summary>
        private static void Call(object o, string name, EventArgs e)
        {
            o.GetType().GetMethod(name, Any).Invoke(o, new object[] { o, e });
            Application.DoEvents();
        }

        /// <summary>
        /// Throws unless exactly one window of the type is open, which also catches a command that
        /// showed its window twice.
        /// </summary>
        private static T Shown<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Single();
        }

        /// <summary>The window of this (internal) form class that a command showed.</summary>
        private static Form Shown(string type)
        {
            // Matches the simple type name only, so two open forms whose classes share a name in
            // different namespaces make Single throw.
            return Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == type);
        }

        [Fact]
        public void ProjectStatistics_ListsTheUpdatesOfTheChosenProjects()
        {
            user.Ribbon("项目信息统计");
            Form_Inquiry inquiry = Shown<Form_Inquiry>();
            CheckedListBox projects = Field<CheckedListBox>(inquiry, "checkedList");
            for (int i = 0; i < projects.Items.Count; i++)
                projects.SetItemChecked(i, true);
            Field<Button>(inquiry, "buttonOK").PerformClick();
            // Processes pending messages so the statistics window opened by OK is shown and filled
            // before its grid is read.
            Application.DoEvents();

            DataTable table = (DataTable)Shown<frmGCStatic>().gridControl1.DataSource;
            // Each row is flattened to project number, name, kind, geometry class, count and
            // length, then sorted, so the grid's own order does not matter. Point rows (P) carry
            // an empty length.
            Assert.Equal(new[] { "GC2020-001 解放路给水管线工程 给水 L 7 672", "GC2020-001 解放路给水管线工程 给水 P 8 ", "GC2020-002 人民路燃气管线工程 燃气 L 8 719.5", "GC2020-002 人民路燃气管线工程 燃气 P 10 " },
                table.Rows.Cast<DataRow>().Select(r => r["工程编号"] + " " + r["工程名称"] + " " + r["管线种类"] + " " + r["几何类别"] + " " + r["数量(个)"] + " " + r["长度(米)"]).OrderBy(s => s));
        }

        [Fact]
        public void FuzzyQuery_FindsThePointsWhoseTextHoldsTheKeyword()
        {
            user.Ribbon("模糊查询");
            Form query = Shown("MHQueryForm");
            Field<TextEdit>(query, "textBox1").Text = "阀门井";
            using (Dialogs dialogs = new Dialogs(null))
            {
                Call(query, "btnQuery_Click", EventArgs.Empty);
                Assert.Empty(dialogs.Messages);
            }

            // the valve wells (附属物 阀门井) Q2, J2 and J4 (entered twice), each in its layer's table
            DataSet found = Field<DataSet>(query, "dataset");
            // The part of a table name before '|' is the layer. Ordinal sorting keeps the
            // comparison independent of culture collation, and both J4 rows must be present.
            Assert.Equal(new[] { "燃气管点 Q2", "给水管点 J2", "给水管点 J4", "给水管点 J4" }, found.Tables.Cast<DataTable>().SelectMany(t => t.Rows.Cast<DataRow>()
                .Select(r => t.TableName.Split('|')[0] + " " + r["管点编号"])).OrderBy(s => s, StringComparer.Ordinal));
        }

        [Fact]
        public void SqlQuery_FindsThePointOfTheValuePicked()
        {
            user.Ribbon("SQL查询");
            Form query = Shown("SQLQueryUI");
            TreeView tree = Field<TreeView>(query, "treeView1");
            TreeNode water = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "给水管点");
            tree.SelectedNode = water;
            Call(query, "treeView1_NodeMouseClick", new TreeNodeMouseClickEventArgs(water, MouseButtons.Left, 1, 0, 0));

            // the field 管点编号 double-clicked into the condition, its values got, J2 double-clicked after " = "
            ListViewItem number = Field<ListView>(query, "lvwFields").Items.Cast<ListViewItem>().Single(i => i.Text == "管点编号");
            number.Selected = true;
            Call(query, "lvwFields_DoubleClick", EventArgs.Empty);
            Field<TextEdit>(query, "txtSQL").Text += " = ";
            Call(query, "btnGetValues_Click", EventArgs.Empty);
            Field<ListView>(query, "lvwValues").Items.Cast<ListViewItem>().Single(i => i.Text == "J2").Selected = true;
            Call(query, "lvwValues_DoubleClick", EventArgs.Empty);
            // The field double-click, the typed " = " and the value double-click build the
            // condition together, and the picked string value arrives quoted.
            Assert.Equal("管点编号 = 'J2'", Field<TextEdit>(query, "txtSQL").Text);
            Call(query, "btnQuery_Click", EventArgs.Empty);

            DataTable found = Shown<QueryResultForm>().dataset.Tables.Cast<DataTable>().Single();
            // The single result table's name is 给水管点 and SSPOINT_QDGX joined by '|', the same form
            // the fuzzy query's table names are split on.
            Assert.Equal("给水管点|SSPOINT_QDGX", found.TableName);
            Assert.Equal(new[] { "J2 2" }, found.Rows.Cast<DataRow>().Select(r => r["管点编号"] + " " + r["OBJECTID"]));
        }

        [Fact]
        public void SqlQuery_OnTheRootNodeQueriesNoLayer()
        {
            user.Ribbon("SQL查询");
            Form query = Shown("SQLQueryUI");
            TreeView tree = Field<TreeView>(query, "treeView1");
            tree.SelectedNode = tree.Nodes[0];
            Call(query, "treeView1_NodeMouseClick", new TreeNodeMouseClickEventArgs(tree.Nodes[0], MouseButtons.Left, 1, 0, 0));

            // 空间数据库 names no layer: 查询 shows nothing (and throws nothing)
            Call(query, "btnQuery_Click", EventArgs.Empty);
            Assert.Empty(Application.OpenForms.OfType<QueryResultForm>());
        }

        [Fact]
        public void SqlQuery_OnTheSelectionOffersTheSelectedLayer()
        {
            // 纵断面分析 selects the water pipe J3-J4 clicked on
            user.ShowMap();
            user.Ribbon("ZDMToolNew");
            user.Click(40250, 30098);
            user.Ribbon("SQL查询");
            Form query = Shown("SQLQueryUI");
            // Per the expectation below, with checkBox1 ticked the tree lists only 给水管线, the layer
            // the map click selected in.
            Field<CheckEdit>(query, "checkBox1").Checked = true;

            TreeView tree = Field<TreeView>(query, "treeView1");
            Assert.Equal(new[] { "给水管线" }, tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Select(n => n.Text));
        }
    }
}
