using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using Elredex.Pipe.PipeCheck;
using Xunit;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.DatabaseManagement.Plugin.Tests
{
    /// <summary>
    /// 023's database jobs on the shipped sample SDE data, from the program's own start (README: admin admin 1),
    /// the commands clicked on the ribbon that the framework built from the XML.
    /// </summary>
    public class SdeSampleJobsTests : StartedProgram
    {
        private static System.Collections.Generic.IEnumerable<string> Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n.Text }.Concat(Texts(n.Nodes)));
        }

        [Fact]
        public void OpenDefaultMap_ShowsTheSamplePipeLayers()
        {
            user.Ribbon("打开默认地图");

            IMap map = Global.MapControl.Map;
            IFeatureLayer[] layers = Enumerable.Range(0, map.LayerCount).Select(i => (IFeatureLayer)map.get_Layer(i)).ToArray();
            // After them a point and a line layer for each other pipe kind of the program's list (014 LoadDictionary), empty.
            string[] kinds = { "电车", "供电", "灯饰广告", "路灯", "交通信号", "保密", "电力载波", "广告", "监控信号", "军用", "有线电视", "通讯", "其它", "排渣", "石油", "氢", "氧",
                "乙炔", "海水", "淡化水", "消防用水", "绿化用水", "循环水", "中水", "暗渠", "雨污合流", "污水", "雨水", "热水", "蒸汽", "煤气", "液化气", "未知", "综合管（廊）沟" };
            Assert.Equal(new[] { "给水管点", "燃气管点", "给水管线", "燃气管线", "消防站", "规划管点", "规划管线", "规划给水管点", "规划给水管线", "单位", "兴趣点", "道路", "工程范围", "街坊区域", "图幅结合表", "BOUA" }
                .Concat(kinds.Select(k => k + "管点")).Concat(kinds.Select(k => k + "管线")), layers.Select(l => l.Name));
            // The plan-design layers (规划给水…) stay in the map's own personal geodatabase, where a plan project keeps its data.
            Assert.All(layers.Where(l => !l.Name.StartsWith("规划给水")), l => Assert.Equal("SDE Feature Class", l.DataSourceType));
            // The pipes in force: 7 water lines (one entered twice), 8 gas lines.
            Assert.Equal(7, layers[2].FeatureClass.FeatureCount(null));
            Assert.Equal(8, layers[3].FeatureClass.FeatureCount(null));
            Assert.Equal("STARTTIME <= ", ((IFeatureLayerDefinition)layers[2]).DefinitionExpression.Substring(0, 13));
        }

        [Fact]
        public void DataVersionManagement_ListsTheSubDatabasesAndTheirEditions()
        {
            string[] subDatabases = null, editions = null;
            using (new Dialogs(null, f =>
            {
                DevExpress.XtraEditors.ComboBoxEdit box = (DevExpress.XtraEditors.ComboBoxEdit)f.GetType().GetField("comboBox_DataBase", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                subDatabases = box.Properties.Items.Cast<object>().Select(Convert.ToString).ToArray();
                box.SelectedIndex = 0;
                TreeView tree = (TreeView)f.GetType().GetField("treeView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                editions = Texts(tree.Nodes).ToArray();
                f.Close();
            }))
                user.Ribbon("数据版本管理");

            Assert.Equal(new[] { "地下管线", "基础地理" }, subDatabases);
            // The sample's edition, its two projects and the times their data came in.
            Assert.Equal(new[] { "版本信息", "2020年版", "GC2020-001 解放路给水管线工程", "20200101000000", "GC2020-002 人民路燃气管线工程", "20210701000000" }, editions);
        }
    }
}
