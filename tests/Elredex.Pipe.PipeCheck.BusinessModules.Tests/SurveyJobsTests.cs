using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using Elredex.Pipe.PipeCheck.BusinessModules;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Elredex.Pipe.PipeCheck.BusinessModules.Tests
{
    /// <summary>
    /// The jobs of part 025 on the sample survey database (bin/sample/Survey.mdb, made by the build from
    /// Elredex.Pipe.PipeCheck/data/sample/Survey.sql) and the system database bin/sysdata/CheckSystem.mdb.
    /// Planted faults: point J3 without 特征; point number J2 twice; line J2-J3 of material 木头; line J3-J4
    /// 200 m long; line J2-J1 repeating J1-J2; line J3-J4 without 管径 (its rule is switched off); line J1-J2 starting
    /// 0.3 m deep (rule 7, A07: 0.5-3). Its 燃气 tables (RQPOINT, RQLINE) are clean.
    /// </summary>
    public class SurveyJobsTests
    {
        private static string Bin { get { return AppDomain.CurrentDomain.BaseDirectory; } }

        // The code reads its data under Application.StartupPath (the program's folder, bin/). Under dotnet test that
        // is the test host's own folder, so the program's sysdata is linked there.
        static SurveyJobsTests()
        {
            string link = Path.Combine(Application.StartupPath, "sysdata");
            // -fn replaces a link left by a run from another checkout.
            System.Diagnostics.Process.Start("ln", "-sfn \"" + Path.Combine(Bin, "sysdata") + "\" \"" + link + "\"").WaitForExit();
        }

        private static SystemDB OpenSystemDB()
        {
            SystemDB sys = new SystemDB();
            sys.Open();
            Assert.True(sys.Ready);
            return sys;
        }

        // A fresh copy of the sample survey database, opened the way OpenPipeDatabaseCommand opens it.
        private static PipeDB OpenSurvey(GridControl grid, SystemDB sys, out PipeCatalogColl catalogs)
        {
            string file = Path.Combine(Path.GetTempPath(), "Survey" + Guid.NewGuid().ToString("N") + ".mdb");
            File.Copy(Path.Combine(Bin, "sample", "Survey.mdb"), file);
            PipeDB db = new PipeDB(file, grid);
            db.Open();
            Assert.True(db.CheckReady);
            catalogs = new PipeCatalogColl();
            catalogs.Fill(db.Connection, sys.Connection);
            return db;
        }

        // 属性检查 on a fresh copy of the sample with the shipped rules and the given ones, as NewPipeDBCheck runs it;
        // the results are in the system database's 检查结果表.
        private static SystemDB AttributeCheck(params NewRule[] added)
        {
            return AttributeCheck(new string[0], added);
        }

        // The same, after the given statements have been run on the copy of the sample.
        private static SystemDB AttributeCheck(string[] survey, params NewRule[] added)
        {
            SystemDB sys = OpenSystemDB();
            PipeCatalogColl catalogs;
            PipeDB db = OpenSurvey(new GridControl(), sys, out catalogs);
            foreach (string sql in survey)
                new OleDbCommand(sql, db.Connection).ExecuteNonQuery();
            NewRuleColl rules = new NewRuleColl();
            rules.Fill(sys.Connection);
            foreach (NewRule rule in added)
                rules.Add(rule);
            new NewPipeDBCheck(sys.Connection, db.Connection).Check(catalogs, rules, new frmProgressBar());
            return sys;
        }

        // The older 属性检查 (PipeDBCheck) of the given rules on a fresh copy of the sample, after the given statements.
        private static void OlderAttributeCheck(string[] survey, params Rule[] added)
        {
            SystemDB sys = OpenSystemDB();
            PipeCatalogColl catalogs;
            PipeDB db = OpenSurvey(new GridControl(), sys, out catalogs);
            foreach (string sql in survey)
                new OleDbCommand(sql, db.Connection).ExecuteNonQuery();
            RuleColl rules = new RuleColl();
            foreach (Rule rule in added)
                rules.Add(rule);
            rules.SelectAll();
            new PipeDBCheck(sys.Connection, db.Connection).Check(catalogs, rules, new frmProgressBar());
        }

        // The rows of a query on the system database (the check results), each as its trimmed values joined by "|".
        private static string[] Rows(SystemDB sys, string select)
        {
            DataTable result = new DataTable();
            new OleDbDataAdapter(select, sys.Connection).Fill(result);
            return result.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(v => v.ToString().Trim()))).ToArray();
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void OpenSurveyDatabase_ListsCatalogsInTree()
        {
            SystemDB sys = OpenSystemDB();
            PipeCatalogColl catalogs;
            PipeDB db = OpenSurvey(new GridControl(), sys, out catalogs);

            Assert.Equal(new[] { "JSLINE_GX", "RQLINE_GX" }, catalogs.Cast<PipeCatalog>().Select(c => c.Name).ToArray());
            TreeView tree = new TreeView();
            new Util().LoadPipeTree(tree, catalogs);
            Assert.Equal("测区", tree.Nodes[0].Text);
            TreeNode catalogNode = tree.Nodes[0].Nodes[0].Nodes[0];
            Assert.Equal("给水", catalogNode.Text);
            Assert.Same(catalogs[0], catalogNode.Tag);
            Assert.Equal("A001", db.GetSurveyAreaInfo("AREA").AreaNO);
        }

        [Fact]
        public void AttributeCheck_ListsExactlyThePlantedFaults()
        {
            SystemDB sys = AttributeCheck();

            string[] found = Rows(sys, "Select 规则编码,起始点号,终止点号,成果类型,错误信息 from 检查结果表")
                .OrderBy(s => s, StringComparer.Ordinal).ToArray();
            Assert.Equal(new[]
            {
                "1|J3||1|含空值",
                "2|J2||1|J2  已存在",
                "3|J2|J3|2|木头  非法;",
                "4|J2|J1|2|可能存在重复管线段",
                "5|J3|J4|2|200  大于限定值",
                "7|J1|J2|2|0.3  超出范围",
            }.OrderBy(s => s, StringComparer.Ordinal), found);
        }

        [Fact]
        public void AttributeCheck_ReportsALineRuleAtTheLineItFinds()
        {
            // A line rule after the shipped ones (A22): a 管径 200 line may not be of material 木头.
            NewRule rule = new NewRule(8, "JS", "材质", "A22", "木头", "2", true, "管径200的管线材质不能为木头");
            rule.LinkIDs = "管径/200";

            SystemDB sys = AttributeCheck(rule);

            Assert.Equal(new[] { "J2|J3|值错误" }, Rows(sys, "Select 起始点号,终止点号,错误信息 from 检查结果表 where 规则编码=8"));
        }

        [Fact]
        public void AttributeCheck_SaysSoWhenTheBranchPointDepthCheckStopsAtALineWithoutD_S()
        {
            // The branch point rule D07: the pipes at a 三通 or 四通 point have centre depths within 0.1 of each other.
            NewRule rule = new NewRule(8, "JS", "", "D07", "0.1", "1", true, "多通点管线中心埋深一致");

            using (Dialogs dialogs = new Dialogs(null))
            {
                AttributeCheck(BranchPointSurvey, rule);
                Assert.Single(dialogs.Messages);
            }
        }

        [Fact]
        public void AttributeCheck_SaysSoWhenACheckStopsAtAParameterWithoutValueOrATableOrFieldTheSurveyLacks()
        {
            // The zero depth rule D15 with an exclusion "特征" that lacks its "/value"; the sample has no 流向 (B09), no
            // 总孔数 (D08) and no JSLINE_GX管点/管线 tables (D04): each check says so.
            NewRule zeroDepth = new NewRule(8, "JS", "", "D15", "特征", "1", true, "管线起止点埋深不为零");
            NewRule flow = new NewRule(9, "JS", "", "B09", "0.2", "2", true, "管线流向与管底高程一致");
            NewRule holes = new NewRule(10, "JS", "", "D08", "", "2", true, "管径孔数与总孔数一致");
            NewRule straight = new NewRule(11, "JS", "材质", "D04", "", "1", true, "直通点两侧管线属性一致");

            using (Dialogs dialogs = new Dialogs(null))
            {
                AttributeCheck(zeroDepth, flow, holes, straight);
                Assert.Equal(4, dialogs.Messages.Count);
            }
        }

        // The fields the branch point rule D07 reads (Feature, D_S, S_Deep, E_Deep): J2 is a 三通 and J3 a 四通, line J2-J3
        // has no D_S.
        private static readonly string[] BranchPointSurvey =
        {
            "ALTER TABLE JSPOINT ADD COLUMN Feature TEXT(20)",
            "UPDATE JSPOINT SET Feature = 特征",
            "UPDATE JSPOINT SET Feature = '四通' WHERE 物探点号 = 'J3'",
            "ALTER TABLE JSLINE ADD COLUMN D_S DOUBLE",
            "ALTER TABLE JSLINE ADD COLUMN S_Deep DOUBLE",
            "ALTER TABLE JSLINE ADD COLUMN E_Deep DOUBLE",
            "UPDATE JSLINE SET D_S = 200, S_Deep = 起点埋深, E_Deep = 终点埋深",
            "UPDATE JSLINE SET D_S = NULL WHERE 起始点号 = 'J2' AND 终止点号 = 'J3'",
        };

        [Fact]
        public void OlderAttributeCheck_RunsAPointRuleOnlyInThePointPass()
        {
            // A point rule of the older check (PipeDBCheck) on 备注, which the sample's JSPOINT lacks: its check says so once.
            Rule rule = new Rule(1, "给水管线", "备注", "A09", "", "", "", RuleExecuteType.Simple, true, true, "管点备注不能为空", "管点备注不能为空");

            using (Dialogs dialogs = new Dialogs(null))
            {
                OlderAttributeCheck(new string[0], rule);
                Assert.Single(dialogs.Messages);
            }
        }

        [Fact]
        public void OlderAttributeCheck_SaysSoWhenTheBranchPointDepthCheckStopsAtALineWithoutD_S()
        {
            Rule rule = new Rule(1, "给水管线", "", "D07", "0.1", "", "", RuleExecuteType.Simple, true, true, "", "多通点管线中心埋深一致");

            using (Dialogs dialogs = new Dialogs(null))
            {
                OlderAttributeCheck(BranchPointSurvey, rule);
                Assert.Single(dialogs.Messages);
            }
        }

        [Fact]
        public void OlderAttributeCheck_SaysSoWhenACheckStopsAtAParameterWithoutValueOrAFieldTheSurveyLacks()
        {
            Rule zeroDepth = new Rule(1, "给水管线", "", "D15", "特征", "", "", RuleExecuteType.Simple, true, true, "", "管线起止点埋深不为零");
            Rule flow = new Rule(2, "给水管线", "", "B09", "0.2", "", "", RuleExecuteType.Simple, false, true, "", "管线流向与管底高程一致");
            Rule holes = new Rule(3, "给水管线", "", "D08", "", "", "", RuleExecuteType.Simple, false, true, "", "管径孔数与总孔数一致");

            using (Dialogs dialogs = new Dialogs(null))
            {
                OlderAttributeCheck(new string[0], zeroDepth, flow, holes);
                Assert.Equal(3, dialogs.Messages.Count);
            }
        }

        [Fact]
        public void OlderAttributeCheck_ReportsAHoleCountMismatchAtItsLine()
        {
            // The older check's results don't fit the shipped 检查结果表 (no 管点 column), so its rule runner is called as
            // PipeDBCheck calls it, on a line whose 管径 gives 2 + 3 holes against 总孔数 6.
            SystemDB sys = OpenSystemDB();
            PipeCatalogColl catalogs;
            PipeDB db = OpenSurvey(new GridControl(), sys, out catalogs);
            new OleDbCommand("ALTER TABLE JSLINE ADD COLUMN 总孔数 TEXT(5)", db.Connection).ExecuteNonQuery();
            new OleDbCommand("UPDATE JSLINE SET 管径 = '2φ100/3φ50', 总孔数 = '6' WHERE 起始点号 = 'J2' AND 终止点号 = 'J3'", db.Connection).ExecuteNonQuery();
            Rule rule = new Rule(1, "给水管线", "", "D08", "", "", "", RuleExecuteType.Simple, false, true, "", "管径孔数与总孔数一致");
            rule.Selected = true;
            ResultRecordSet results = new ResultRecordSet(sys.Connection);

            new RuleExecute(sys.Connection, db.Connection).Execute(catalogs[0].Name, catalogs[0], rule, ref results);

            Assert.Equal(new[] { "J2|J3" }, results.Cast<ResultRecord>().Select(r => r.StartExpNO + "|" + r.EndExpNO).ToArray());
        }

        [Fact]
        public void TableStructureCheck_ListsThePlantedDifferences()
        {
            SystemDB sys = OpenSystemDB();
            PipeCatalogColl catalogs;
            PipeDB db = OpenSurvey(new GridControl(), sys, out catalogs);

            DataTable dt = new NewPipeDBCheck(sys.Connection, db.Connection).CheckTableSchema(new frmProgressBar());

            string[] found = dt.Rows.Cast<DataRow>().Select(r => r[1] + "|" + r[2] + "|" + r[3]).OrderBy(s => s, StringComparer.Ordinal).ToArray();
            Assert.Equal(new[]
            {
                "JSLINE|临时|字段多余",
                "JSPOINT|备注|缺少字段",
                "JSPOINT|地面高程|字段类型错误",
                "TEMP||表多余",
            }.OrderBy(s => s, StringComparer.Ordinal), found);
        }

        [Fact]
        public void RelatedPointsOfALine_ShowAndLocateTheLine()
        {
            SystemDB sys = OpenSystemDB();
            PipeCatalogColl catalogs;
            PipeDB db = OpenSurvey(new GridControl(), sys, out catalogs);
            frmPoints form = new frmPoints();
            form.m_Conn = db.Connection;
            string located = null;
            form.ExecLocationEvent += (s, lyr, filter) => located = lyr + ":" + filter;

            form.FillDataByPipe("J1", "J2", catalogs[0].Type);
            form.Show();
            GridControl points = Find<GridControl>(form, "gridMain");
            GridControl line = Find<GridControl>(form, "gridDetail");
            Assert.Equal(3, ((DataSet)points.DataSource).Tables[points.DataMember].Rows.Count);
            Assert.Equal("JSLINE", line.DataMember);
            typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(line, new object[] { EventArgs.Empty });
            form.Close();

            Assert.Equal("JSLINE:起始点号='J1' and 终止点号='J2'", located);
        }

        [Fact]
        public void MapMaking_ShowsPointsAndLines_AndLocatingAResultCentresTheMap()
        {
            SystemDB sys = OpenSystemDB();
            PipeCatalogColl catalogs;
            PipeDB db = OpenSurvey(new GridControl(), sys, out catalogs);
            AxMapControl map = new AxMapControl();
            Form host = new Form();
            host.Controls.Add(map);
            host.Show();
            string target = Path.Combine(Path.GetTempPath(), "Map" + Guid.NewGuid().ToString("N") + ".mdb");
            PipeMap pipeMap;
            using (Dialogs dialogs = new Dialogs(target))
            {
                // As the map-making command does (026 PipeMapCommand).
                pipeMap = new PipeMap(map, sys.Connection, db.DatabasePath, new frmProgressBar());
                pipeMap.ExportTableToMap();
                Assert.Contains("管线成图完成", dialogs.Messages);
            }

            IFeatureLayer points = (IFeatureLayer)map.get_Layer(0);
            IFeatureLayer lines = (IFeatureLayer)map.get_Layer(1);
            Assert.Equal("给水管点", points.Name);
            Assert.Equal("给水管线", lines.FeatureClass.AliasName);
            Assert.Equal(5, points.FeatureClass.FeatureCount(null));
            Assert.Equal(4, lines.FeatureClass.FeatureCount(null));

            // Locating a point of the check results (the main window's locate menu on the point result grid).
            pipeMap.LocationPipePoint("J4", catalogs[0].Code + PipeParamConfig.GetInstance.GetBaseIDName("Point", "管点标识"));
            IEnvelope extent = map.Extent;
            host.Close();
            Assert.Equal(1060, (extent.XMin + extent.XMax) / 2, 3);
            Assert.Equal(1200, (extent.YMin + extent.YMax) / 2, 3);
        }
    }
}
