/*
 * Runs the pipe-check program's main window end to end on a per-test copy of the sample survey
 * database. The constructor copies Survey.mdb into a new temp folder and starts the window through
 * ProgramStart, and Dispose closes it. Tests reach the window's private controls and handlers by
 * reflection (F, Call) and click ribbon items by name. Modal dialogs are answered by arming a
 * timer before the call that opens them (WhenShown, AnswerFileDialog, AnswerMessages), since a
 * modal dialog blocks the test until it closes. Results are read from the grids, the map's
 * selection and extent, or straight from the database copy through OLE DB (Scalar).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Elredex.Pipe.BaseBusiness;
using Elredex.Pipe.PipeCheck.BusinessModules;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Elredex.Pipe.PipeCheck.Tests
{
    /// <summary>
    /// The jobs of the main window on a copy of the sample survey database bin/sample/Survey.mdb:
    /// the window is made and wired as Program does it (new MainForm, PreLoad, Show), 026's commands are the ones
    /// the framework loaded from Config\RibbonMainFormUI.xml and are clicked on the ribbon, the window's handlers
    /// are those its designer attaches. Modal dialogs are answered the way a user answers them.
    /// </summary>
    public class MainWindowJobsTests : IDisposable
    {
        private readonly MainForm form;
        private readonly string survey;
        private readonly string dir;

        public MainWindowJobsTests()
        {
            // A GUID-named folder per test, so the database copy and any exported files of one
            // test never meet another's.
            dir = Path.Combine(Path.GetTempPath(), "pipecheck" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            survey = Path.Combine(dir, "Survey.mdb");
            // The tests edit this copy; the sample under the program folder is never changed.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample", "Survey.mdb"), survey);
            // The program's start without a login.
            form = ProgramStart.Start();
        }

        public void Dispose()
        {
            ProgramStart.Close(form);
        }

        private T F<T>(string name)
        {
            // Reads a private instance field of the main window by its designer name.
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void Call(string handler)
        {
            // Invokes a private event handler with the form as sender, as if its menu item had
            // been clicked; DoEvents then runs what the handler posted.
            typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            Application.DoEvents();
        }

        private void ClickRibbon(string item)
        {
            // Items are found by name, and PerformClick runs the item's click as a user click
            // would.
            F<RibbonControl>("ribbon").Items[item].PerformClick();
            Application.DoEvents();
        }

        private static IEnumerable<Control> All(Control c)
        {
            // Depth-first: each control is yielded before its own children, so nested dialog
            // controls such as the file name box are found too.
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in All(child)) yield return d;
            }
        }

        /// <summary>Answers the next modal window that <paramref name="answer"/> accepts (it returns true when done).</summary>
        private static void WhenShown(Func<Form, bool> answer)
        {
            // A timer rather than a thread: its Tick runs on the UI thread inside the modal
            // dialog's own message loop, so the answer can use that dialog's controls.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // OpenForms is copied first, because an answer may close a form and change the
                // collection being walked.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Hidden forms are skipped; the timer keeps ticking every 100 ms until some
                    // visible form is accepted, then stops for good.
                    if (f.Visible && answer(f))
                    {
                        timer.Stop();
                        timer.Dispose();
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>Types a file name into the next open/save file dialog and presses its Open/Save button.</summary>
        private static void AnswerFileDialog(string path)
        {
            WhenShown(f =>
            {
                // The editable combo box is the dialog's file name box; English and Chinese button
                // captions are both accepted.
                ComboBox name = All(f).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                Button ok = All(f).OfType<Button>().FirstOrDefault(b => b.Text == "Open" || b.Text == "Save" || b.Text == "打开" || b.Text == "保存");
                // Returning false while either control is missing keeps the timer polling until
                // the dialog is fully shown.
                if (name == null || ok == null) return false;
                name.Text = path;
                ok.PerformClick();
                return true;
            });
        }

        /// <summary>Presses OK on the next <paramref name="count"/> message boxes.</summary>
        private static void AnswerMessages(int count)
        {
            // Remembers the box last answered, so a box still open one tick after its OK press is
            // not counted twice.
            Form last = null;
            WhenShown(f =>
            {
                Button ok = All(f).OfType<Button>().FirstOrDefault(b => b.Text == "OK" || b.Text == "确定");
                if (ok == null || f == last) return false;
                last = f;
                ok.PerformClick();
                // Counts down: with a count of 2, the first box returns false and polling goes on,
                // and the second returns true and stops the timer.
                return --count == 0;
            });
        }

        private void OpenSurvey()
        {
            // The dialog answer is armed before the click, because the click does not return until
            // the open dialog is closed.
            AnswerFileDialog(survey);
            ClickRibbon("OpenPipeDatabaseCommand");
        }

        private void SelectCatalog()
        {
            TreeView tree = F<TreeView>("trvPipe");
            // The first catalog under the first area's first group; in Survey.mdb this is the 给水
            // node, as OpenSurveyDatabase asserts.
            tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
            Application.DoEvents();
        }

        private void CheckTab(int index)
        {
            // Switches the lower result tabs by index; DoEvents lets the tab's change handlers
            // run.
            F<XtraTabControl>("xtraTabControl2").SelectedTabPageIndex = index;
            Application.DoEvents();
        }

        private object Scalar(string sql)
        {
            // Queries the per-test copy directly through the Jet provider, so values the window
            // wrote can be checked in the file itself.
            using (OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + survey))
            {
                conn.Open();
                return new OleDbCommand(sql, conn).ExecuteScalar();
            }
        }

        [Fact]
        public void Start_RibbonHolds026CommandsWithTheMapAsHook()
        {
            RibbonControl ribbon = F<RibbonControl>("ribbon");
            foreach (string name in new[] { "OpenPipeDatabaseCommand", "PropertyCheckCommand", "StateStaticCommand", "PipeMapCommand", "IdentifyTool", "HelpCommand" })
                Assert.NotNull(ribbon.Items[name].Tag);
            // IdentifyTool must already be enabled at start, which needs the map given to it as
            // its hook.
            Assert.True(((ESRI.ArcGIS.SystemUI.ICommand)ribbon.Items["IdentifyTool"].Tag).Enabled);
            // The window's browse grid and the one SystemHandler hands out must be the same
            // object.
            Assert.Same(F<GridControl>("grdBrowse"), SystemHandler.Instance.GridBrowse);
            Assert.Same(form, ZenroZo.FrameWork.Global.SysMainFrm);
        }

        [Fact]
        public void StartWithALogin_BuildsTheRibbonThePersonMayUse()
        {
            // The start with the three arguments: the login against the shipped security tables, then PreLoad.
            MainForm loggedIn = ProgramStart.Start("zhangsan", "123456", "1");
            try
            {
                RibbonControl ribbon = (RibbonControl)typeof(MainForm).GetField("ribbon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(loggedIn);
                // The signed-in user's ribbon has exactly one page, 管线检查.
                Assert.Equal(new[] { "管线检查" }, ribbon.Pages.Cast<DevExpress.XtraBars.Ribbon.RibbonPage>().Select(p => p.Text).ToArray());
                Assert.NotNull(ribbon.Items["OpenPipeDatabaseCommand"]);
            }
            finally
            {
                ProgramStart.Close(loggedIn);
            }
        }

        [Fact]
        public void Start_ConnectsToTheAttributeAndSdeDatabases()
        {
            // The attribute database answers through DbUtil, and its SDEPreStr is the owner of the SDE feature classes.
            Assert.Equal("SDE.", ZenroZo.Utility.DbUtil.GetInstance.ExecuteScalar("select mvalue from sysvalueset where keyname='SDEPreStr'"));
            Assert.Equal("SDE.", ComStructEnumLib.ComClass.SdeSeverPre);
            ESRI.ArcGIS.Geodatabase.IDataset stored = ((ESRI.ArcGIS.Geodatabase.IWorkspace)ZenroZo.FrameWork.Global.SdeFeatureWorkspace)
                .get_Datasets(ESRI.ArcGIS.Geodatabase.esriDatasetType.esriDTFeatureClass).Next();
            // Stored feature class names carry the owner prefix.
            Assert.StartsWith(ComStructEnumLib.ComClass.SdeSeverPre, stored.Name);

            // Opened by its name without the owner, as the code opens the layers it names.
            ESRI.ArcGIS.Geodatabase.IFeatureClass fc = ZenroZo.FrameWork.Global.SdeFeatureWorkspace.OpenFeatureClass(stored.Name.Replace(ComStructEnumLib.ComClass.SdeSeverPre, ""));
            Assert.Same(stored, fc);
            // A layer over that class reports an SDE data source.
            Assert.Equal("SDE Feature Class", new FeatureLayerClass { FeatureClass = fc }.DataSourceType);
        }

        [Fact]
        public void OpenSurveyDatabase_FillsCatalogTreeAndStructureCheck()
        {
            OpenSurvey();

            TreeView tree = F<TreeView>("trvPipe");
            // The tree goes area, group, catalog; the first area is 测区_A001 and its first catalog
            // is 给水.
            Assert.Equal("测区_A001", tree.Nodes[0].Text);
            Assert.Equal("给水", tree.Nodes[0].Nodes[0].Nodes[0].Text);
            // The structure check grid shows 4 rows after the open.
            Assert.Equal(4, F<GridView>("gridViewStruct").RowCount);
        }

        [Fact]
        public void BrowseCatalog_ShowsLineThenPointTable()
        {
            OpenSurvey();
            SelectCatalog();
            GridView view = F<GridView>("gridView1");
            // A catalog shows its line table first: 4 lines, the first starting at J1.
            Assert.Equal(4, view.RowCount);
            Assert.Equal("J1", view.GetRowCellValue(0, "起始点号"));

            Call("menuItemPoint_Click");
            // The point menu switches the same view to the point table's 5 rows.
            Assert.Equal(5, view.RowCount);
            Assert.Equal("J1", view.GetRowCellValue(0, "物探点号"));
        }

        [Fact]
        public void BrowseAuxiliaryPointTable_ShowsItsRows()
        {
            OpenSurvey();
            SelectCatalog();

            Call("menuItem_pointAus_Click");

            GridView view = F<GridView>("gridView1");
            // The grid's DataMember names the table being browsed, here JSAUXPOINT.
            Assert.Equal("JSAUXPOINT", F<GridControl>("grdBrowse").DataMember);
            Assert.Equal(1, view.RowCount);
            Assert.Equal("F1", view.GetRowCellValue(0, "辅助点管点编号"));
        }

        [Fact]
        public void EditBrowsedRecord_WritesTheFieldBack()
        {
            OpenSurvey();
            SelectCatalog();
            // Handle 1 is the second line, J2-J3, whose 材质 the query below reads back.
            F<GridView>("gridView1").FocusedRowHandle = 1;
            // Armed before the handler runs, because the edit window it opens is modal.
            WhenShown(f =>
            {
                if (!(f is frmErrEdit)) return false;
                GridView fields = (GridView)((GridControl)f.Controls.Find("gridControl1", true)[0]).MainView;
                // Row 2 of the edit window's field grid holds 材质, since that is the column found
                // changed afterwards.
                fields.SetRowCellValue(2, "字段值", "PE");
                ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
                return true;
            });

            Call("menuItemModifyPipePoint_Click");

            // The edit must reach both the database file and the browse grid row.
            Assert.Equal("PE", Scalar("select 材质 from JSLINE where 起始点号='J2' and 终止点号='J3'"));
            Assert.Equal("PE", F<GridView>("gridView1").GetRowCellValue(1, "材质"));
        }

        [Fact]
        public void RelatedPoints_OfABrowsedLine()
        {
            OpenSurvey();
            SelectCatalog();
            // Handle 2 is the third line.
            F<GridView>("gridView1").FocusedRowHandle = 2;

            Call("menuItemPointRelation_Click");

            Form points = Application.OpenForms.Cast<Form>().Single(f => f is frmPoints);
            GridControl main = (GridControl)points.Controls.Find("gridMain", true)[0];
            // The line's two end points are listed in the main grid.
            Assert.Equal(2, ((GridView)main.MainView).RowCount);
            // The second grid is bound to the set before its table is named: it shows that table's fields.
            GridView detail = (GridView)((GridControl)points.Controls.Find("gridDetail", true)[0]).MainView;
            // The detail grid shows the 材质 column, so it is bound to the table holding that field.
            Assert.NotNull(detail.GetRowCellValue(0, detail.Columns.Single(c => c.FieldName == "材质")));
            points.Close();
        }

        [Fact]
        public void FindInGrid_OpensFindOnTheBrowseGrid()
        {
            OpenSurvey();
            SelectCatalog();
            Call("menuItemPoint_Click");

            Call("menuItemFind_Click");

            Form find = Application.OpenForms.Cast<Form>().Single(f => f is frmFind);
            Assert.True(find.Visible);
            // Whole word, over all rows: the point J3 is the third row.
            ((ComboBox)find.Controls.Find("cboDirect", true)[0]).SelectedIndex = 2;
            ((CheckBox)find.Controls.Find("chkComplete", true)[0]).Checked = true;
            ((ComboBox)find.Controls.Find("cboContent", true)[0]).Text = "J3";
            ((Button)find.Controls.Find("cmdFind", true)[0]).PerformClick();
            find.Close();
            // Handles count from 0, so the third row, J3, is handle 2.
            Assert.Equal(2, F<GridView>("gridView1").FocusedRowHandle);
        }

        [Fact]
        public void FindInGrid_FindNextOverAllRows_GoesOnToTheNextMatch()
        {
            OpenSurvey();
            SelectCatalog();
            Call("menuItemPoint_Click");
            Call("menuItemFind_Click");

            Form find = Application.OpenForms.Cast<Form>().Single(f => f is frmFind);
            // Whole word, over all rows: the point number J2 is in the second and the fifth row.
            ((ComboBox)find.Controls.Find("cboDirect", true)[0]).SelectedIndex = 2;
            ((CheckBox)find.Controls.Find("chkComplete", true)[0]).Checked = true;
            ((ComboBox)find.Controls.Find("cboContent", true)[0]).Text = "J2";
            Button findNext = (Button)find.Controls.Find("cmdFind", true)[0];
            // The first press finds J2 at handle 1, the second row; the second press moves on to
            // handle 4, the fifth row.
            findNext.PerformClick();
            findNext.PerformClick();
            find.Close();
            Assert.Equal(4, F<GridView>("gridView1").FocusedRowHandle);
        }

        [Fact]
        public void ExportBrowseGrid_WritesTheRowsToXls()
        {
            OpenSurvey();
            SelectCatalog();
            string xls = Path.Combine(dir, "Sheet1.xls");
            // The save dialog is answered with the xls path before the export handler opens it.
            AnswerFileDialog(xls);

            Call("menuItemExcel_Click");

            // The sheet holds the 4 browsed line rows.
            Assert.Equal(4, ExcelHandler.ExcelToDataTable(xls, "Sheet1").Rows.Count);
        }

        [Fact]
        public void EditCheckResultRecord_WritesThePointFieldBack()
        {
            OpenSurvey();
            ClickRibbon("PropertyCheckCommand");
            // Tab 1 holds the point check results.
            CheckTab(1);
            GridView results = F<GridView>("gridViewPoint");
            // Single throws unless exactly one result row names J3; that row is focused for the
            // edit.
            results.FocusedRowHandle = Enumerable.Range(0, results.RowCount).Single(i => "J3".Equals(results.GetRowCellValue(i, "管点编号")));
            WhenShown(f =>
            {
                if (!(f is frmErrEdit)) return false;
                GridView fields = (GridView)((GridControl)f.Controls.Find("gridControl1", true)[0]).MainView;
                // Row 2 of the field grid holds 特征, the column checked in the database afterwards.
                fields.SetRowCellValue(2, "字段值", "三通");
                ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
                return true;
            });

            Call("menuItemEdit_Click");

            Assert.Equal("三通", Scalar("select 特征 from JSPOINT where 物探点号='J3'"));
        }

        [Fact]
        public void PropertyCheck_ThenDeleteALineResult()
        {
            OpenSurvey();
            ClickRibbon("PropertyCheckCommand");
            // Tab 2 holds the line check results: 4 rows after the check.
            CheckTab(2);
            GridView lines = F<GridView>("gridViewLine");
            Assert.Equal(4, lines.RowCount);
            // The first child control of gridCheckLine is taken as a DataGridView, whose current
            // cell the delete handler is given here.
            DataGridView grid = (DataGridView)F<GridControl>("gridCheckLine").Controls[0];
            // J3-J4's 错误信息 cell clicked twice, which opens its editor, then 删除记录; then the same on the last row.
            grid.CurrentCell = grid[5, 2];
            grid.BeginEdit(false);

            Call("menuItemDelRecord_Click");

            // Three results remain, in their old order without the deleted one.
            Assert.Equal(new object[] { "木头  非法;", "可能存在重复管线段", "0.3  超出范围" }, Enumerable.Range(0, lines.RowCount).Select(i => lines.GetRowCellValue(i, "错误信息")));
            // The deletion also reaches 检查结果表: 3 line results (成果类型 '2') remain.
            using (OleDbCommand cmd = new OleDbCommand("select count(*) from 检查结果表 where 成果类型='2'", SystemHandler.Instance.SysDB.Connection))
                Assert.Equal(3, Convert.ToInt32(cmd.ExecuteScalar()));
            // The last row is now at index 2; after deleting it too, running the check again
            // rebuilds all 4 results.
            grid.CurrentCell = grid[5, 2];
            grid.BeginEdit(false);
            Call("menuItemDelRecord_Click");
            ClickRibbon("PropertyCheckCommand");
            Assert.Equal(4, lines.RowCount);
        }

        [Fact]
        public void PropertyCheck_AfterOpeningADatabaseWithoutPipeCatalogs_IsNotOffered()
        {
            OpenSurvey();
            // SurveyGX.mdb holds a geodatabase's classes, not the 点线表's tables: the open stops at 没有要检查的管线类别.
            string gx = Path.Combine(dir, "SurveyGX.mdb");
            // The second database is a copy too, so the sample folder is not changed.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample", "SurveyGX.mdb"), gx);
            AnswerFileDialog(gx);
            // One message box, the one that ends the open, is answered with OK.
            AnswerMessages(1);
            ClickRibbon("OpenPipeDatabaseCommand");

            // After that open the property check must be disabled.
            Assert.False(F<RibbonControl>("ribbon").Items["PropertyCheckCommand"].Enabled);
        }

        [Fact]
        public void ExportThenImportErrors_RefillsThePointResultGrid()
        {
            OpenSurvey();
            ClickRibbon("PropertyCheckCommand");
            CheckTab(1);
            // The import reads the sheet named as the file, as the export names it.
            string xls = Path.Combine(dir, "pointerr.xls");
            AnswerFileDialog(xls);
            Call("menuItem2_Click");
            GridControl grid = F<GridControl>("gridCheckPoint");
            // Cleared so that only the import can fill the grid again.
            grid.DataSource = null;

            AnswerFileDialog(xls);
            Call("mnuImportError_Click");

            // The re-imported sheet gives back the 2 point error rows.
            Assert.Equal(2, F<GridView>("gridViewPoint").RowCount);
        }

        [Fact]
        public void ExportThenImportTopologyErrors_FillsTopoGrid()
        {
            OpenSurvey();
            // Tab 7 holds the topology results.
            CheckTab(7);
            GridControl topo = F<GridControl>("gridCheckTopo");
            // One hand-made error is exported, so the round trip can be checked field by field.
            topo.DataSource = new List<TopoCheckItem> { new TopoCheckItem { LayerName = "JSPOINT", GDBH = "J3", XZB = "1060", YZB = "1000", ErrorType = "孤立点" } };
            string xls = Path.Combine(dir, "Sheet1.xls");
            AnswerFileDialog(xls);
            Call("mnuTopoExport_Click");
            topo.DataSource = null;

            AnswerFileDialog(xls);
            Call("mnuTopoImport_Click");

            // Assert.Single throws unless the import gives exactly one item.
            TopoCheckItem item = Assert.Single((List<TopoCheckItem>)topo.DataSource);
            Assert.Equal("J3", item.GDBH);
            Assert.Equal("1060", item.XZB);
        }

        [Fact]
        public void LocateBrowsedPointAndTopologyError_SelectTheFeatureOnTheMap()
        {
            OpenSurvey();
            // PipeMapCommand asks where to save the map and then shows one message; both are
            // answered before the click.
            AnswerFileDialog(Path.Combine(dir, "map.mdb"));
            AnswerMessages(1); // 管线成图完成; the log it then opens has no viewer here and stays in the program folder
            ClickRibbon("PipeMapCommand");
            IMap map = ZenroZo.FrameWork.Global.MapControl.Map;
            SelectCatalog();
            Call("menuItemPoint_Click");
            // Handle 2 is the third browsed point.
            F<GridView>("gridView1").FocusedRowHandle = 2;

            Call("menuItemLocation_Click");

            // Locating selects the point on the map and switches the upper tabs to the map, index
            // 1.
            Assert.Equal(1, map.SelectionCount);
            Assert.Equal(1, F<XtraTabControl>("xtraTabControl1").SelectedTabPageIndex);

            map.ClearSelection();
            CheckTab(7);
            // With no topology error listed, locating selects nothing.
            Call("mnuTopLocation_Click");
            Assert.Equal(0, map.SelectionCount);
            // A topology check names the map layer it found the point in.
            F<GridControl>("gridCheckTopo").DataSource = new List<TopoCheckItem> { new TopoCheckItem { LayerName = "给水管点", GDBH = "J3" } };
            Call("mnuTopLocation_Click");
            Assert.Equal(1, map.SelectionCount);
        }

        [Fact]
        public void LocatePointCheckResult_CentresAndSelectsItOnTheMap()
        {
            OpenSurvey();
            ClickRibbon("PropertyCheckCommand");
            // The map database path is answered before the map command asks for it.
            AnswerFileDialog(Path.Combine(dir, "map.mdb"));
            AnswerMessages(1);
            ClickRibbon("PipeMapCommand");
            CheckTab(1);
            GridView results = F<GridView>("gridViewPoint");
            // Single throws unless exactly one point result names J3.
            results.FocusedRowHandle = Enumerable.Range(0, results.RowCount).Single(i => "J3".Equals(results.GetRowCellValue(i, "管点编号")));

            Call("menuItem1_Click");

            Assert.Equal(1, ZenroZo.FrameWork.Global.MapControl.Map.SelectionCount);
            ESRI.ArcGIS.Geometry.IEnvelope extent = ZenroZo.FrameWork.Global.MapControl.Extent;
            // The map is centred on J3: the extent's centre is (1060, 1000) to 3 decimal places.
            Assert.Equal(1060, (extent.XMin + extent.XMax) / 2, 3);
            Assert.Equal(1000, (extent.YMin + extent.YMax) / 2, 3);
        }

        [Fact]
        public void Identify_PickedAgainAfterAnotherTool_ShowsTheClickedPointsFields()
        {
            OpenSurvey();
            AnswerFileDialog(Path.Combine(dir, "map.mdb"));
            AnswerMessages(1);
            ClickRibbon("PipeMapCommand");
            // Clicks are sent to the map through UserInput, in map coordinates.
            UserInput user = new UserInput(form);
            user.ShowMap();
            ClickRibbon("IdentifyTool");
            user.Click(1000, 1000);
            // Another tool, then 圆选 again while its window stays open, and a click on the point J4.
            ClickRibbon("DisTanceToolNew2");
            ClickRibbon("IdentifyTool");

            // The click lands on the point J4.
            user.Click(1060, 1200);

            Form identify = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "frmIdentify");
            DataTable fields = (DataTable)((GridControl)identify.Controls.Find("gridControl1", true)[0]).DataSource;
            identify.Close();
            // The identify window's table must hold J4 among its field values.
            Assert.Contains(fields.Rows.Cast<DataRow>(), r => "J4".Equals(r["字段值"]));
        }

        [Fact]
        public void CollisionCheck_ListsTheGasLineCrossingAWaterLine()
        {
            OpenSurvey();
            AnswerFileDialog(Path.Combine(dir, "map.mdb"));
            AnswerMessages(1);
            ClickRibbon("PipeMapCommand");

            ClickRibbon("PipeCollisionCommand");

            // The gas line Q1-Q2 crosses the water line J2-J3. Each line is checked in turn, so the pair is listed from
            // both sides; the made lines have no heights, so a crossing is a vertical clearance failure.
            DataTable result = (DataTable)F<GridControl>("gridControlCollision").DataSource;
            Assert.Equal(new[]
            {
                "给水管线(2)|燃气管线(1)|0.00|-0.15|否|垂直净距不符合标准",
                "燃气管线(1)|给水管线(2)|0.00|-0.15|否|垂直净距不符合标准",
            }, result.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
            // The main window switches the lower tabs to the collision check page.
            Assert.Equal("碰撞检查", F<XtraTabControl>("xtraTabControl2").SelectedTabPage.Text);
        }

        private T Opened<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Single();
        }

        private static T Child<T>(Control form, string name) where T : Control
        {
            // Searches nested controls and takes the first control with the name; an absent name
            // throws.
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void PipeStatistics_CountsLineLengthsAndPoints()
        {
            OpenSurvey();
            ClickRibbon("PipeStatisCommand");
            frmStatis statis = Opened<frmStatis>();

            // Runs the statistics for the opened database.
            Child<Button>(statis, "simpleButton1").PerformClick();

            string lengths = Child<RichTextBox>(statis, "txtStat").Text, counts = Child<RichTextBox>(statis, "txtStat2").Text;
            statis.Close();
            // PadRight(25) pads the kind to the report's 25-character column: 给水 plus 23 spaces,
            // then 290 for line length and 5 for points.
            Assert.Contains("给水".PadRight(25) + "290", lengths);
            Assert.Contains("给水".PadRight(25) + "5", counts);
        }

        // 管点查询 of a survey number on the browsed points of the selected catalog: the rows it lists.
        private int PointQueryRows(string number)
        {
            // The query works on the points browsed in the grid, so the catalog's point table is
            // shown first.
            SelectCatalog();
            Call("menuItemPoint_Click");
            ClickRibbon("PointQueryCommand");
            frmPointQuery query = Opened<frmPointQuery>();

            Child<Control>(query, "txtBH").Text = number;
            Child<Button>(query, "btnQuery").PerformClick();

            // The result grid's table gives the count; the window is closed before returning, so
            // the next lookup finds one window.
            int rows = ((DataTable)Child<GridControl>(query, "gridControl1").DataSource).Rows.Count;
            query.Close();
            return rows;
        }

        [Fact]
        public void PointQuery_FindsTheBrowsedPointsOfANumber()
        {
            OpenSurvey();
            // J2 appears as two browsed points.
            Assert.Equal(2, PointQueryRows("J2"));
        }

        [Fact]
        public void PointQuery_PassesOverAPointWithoutSurveyNumber()
        {
            // A point whose survey number is not yet filled in.
            Scalar("insert into JSPOINT (管点编号, X坐标, Y坐标) values ('J5', 1090, 1000)");
            OpenSurvey();
            Assert.Equal(2, PointQueryRows("J2"));
        }

        [Fact]
        public void SameCheck_ListsAPointAndItsLines()
        {
            OpenSurvey();
            ClickRibbon("SameCheckCommand");
            frmSameCheck same = Opened<frmSameCheck>();

            Child<Control>(same, "textEdit1").Text = "J3";
            // Searches for J3; the main grid gets one point row.
            Child<Button>(same, "simpleButton1").PerformClick();

            Assert.Single(((DataTable)Child<GridControl>(same, "gridMain").DataSource).Rows);
            GridControl lines = Child<GridControl>(same, "gridDetail");
            // The window title names the line table and the point searched for.
            Assert.Equal("JSLINE(J3)", same.Text);
            // The detail grid's set holds 2 lines at J3, read through the DataMember table.
            Assert.Equal(2, ((DataSet)lines.DataSource).Tables[lines.DataMember].Rows.Count);
            same.Close();
        }

        [Fact]
        public void ErrorDialog_AskedToShowTheLog_SaysWhereItIsWhereNoViewerOpensIt()
        {
            List<string> seen = new List<string>();
            WhenShown(f =>
            {
                // Only forms with a private msgbox_text field are treated as the program's message
                // box; others return false and are passed over.
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text == null) return false;
                string message = Convert.ToString(text.GetValue(f));
                seen.Add(message);
                // Yes answers the question asking to show the log; OK answers every other box.
                bool question = message.EndsWith("是否查看错误日志？");
                f.DialogResult = question ? DialogResult.Yes : DialogResult.OK;
                // Returning false after the question keeps polling, so the next message is also
                // collected.
                return !question;
            });

            // The private static handler the program uses for thread exceptions is invoked with a
            // made-up exception.
            typeof(MainForm).Assembly.GetType("Elredex.Pipe.PipeCheck.Program").GetMethod("Application_ThreadException", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { null, new System.Threading.ThreadExceptionEventArgs(new Exception("测试")) });

            // The last message names the log file's path.
            Assert.Equal("错误日志：" + Elredex.Framework.ErrorLog.LogFile, seen.Last());
        }

        [Fact]
        public void TabSwitching_ShowsMapGroupAndResultMenus()
        {
            // Single throws unless exactly one ribbon group across all pages is named 地图浏览.
            RibbonPageGroup group = F<RibbonControl>("ribbon").Pages.Cast<RibbonPage>().SelectMany(p => p.Groups.Cast<RibbonPageGroup>()).Single(g => g.Text == "地图浏览");
            // Index 1 of the upper tabs shows the map group, and index 0 hides it.
            SystemHandler.Instance.ChangeSelectedTabPage(1);
            Assert.True(group.Visible);
            SystemHandler.Instance.ChangeSelectedTabPage(0);
            Assert.False(group.Visible);

            // The lower tab index decides whether 删除记录 is offered: shown for index 1, hidden for
            // index 0.
            SystemHandler.Instance.ChangeSelectedTabPageDown(1);
            Assert.True(F<MenuItem>("menuItemDelRecord").Visible);
            SystemHandler.Instance.ChangeSelectedTabPageDown(0);
            Assert.False(F<MenuItem>("menuItemDelRecord").Visible);
        }
    }
}
