using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Elredex.Pipe.PipeCheck;
using Xunit;

namespace Elredex.Pipe.DatabaseManagement.Plugin.Tests
{
    /// <summary>
    /// 023's statistics on the sample SDE data, from the program's start (admin admin 1) and its default map, clicked on
    /// the 数据库管理 ribbon; 014 counts them and the main window's result panel shows the table.
    /// </summary>
    public class StatisticsJobsTests : StartedProgram
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public StatisticsJobsTests()
        {
            user.Ribbon("打开默认地图");
        }

        public override void Dispose()
        {
            foreach (Form open in Application.OpenForms.OfType<QSXXStaticFrm>().Cast<Form>().Concat(Application.OpenForms.OfType<StaticAreaFrm>()).ToList())
                open.Close();
            base.Dispose();
        }

        private static T Field<T>(object o, Type type, string name)
        {
            return (T)type.GetField(name, Any).GetValue(o);
        }

        [Fact]
        public void OwnershipStatistics_CountsTheChosenUnitsPipesBuiltInTheDates()
        {
            user.Ribbon("权属信息统计");
            QSXXStaticFrm frm = Application.OpenForms.OfType<QSXXStaticFrm>().Single();
            CheckedListBoxControl units = Field<CheckedListBoxControl>(frm, typeof(QSXXStaticFrm), "checkedListQSDW");
            units.SetItemChecked(units.Items.IndexOf("市自来水公司"), true);
            units.SetItemChecked(units.Items.IndexOf("市燃气公司"), true);
            // the water pipes were built 2020-05-01, the gas pipes 2021-06-01: only the water falls in 2020
            Field<DateEdit>(frm, typeof(QSXXStaticFrm), "dateEditStart").DateTime = new DateTime(2020, 1, 1);
            Field<DateEdit>(frm, typeof(QSXXStaticFrm), "dateEditEnd").DateTime = new DateTime(2020, 12, 31);
            typeof(Control).GetMethod("OnClick", Any).Invoke(Field<SimpleButton>(frm, typeof(QSXXStaticFrm), "simpleButton1"), new object[] { EventArgs.Empty });
            Application.DoEvents();

            Control result = Field<Control>(form, typeof(MainForm), "dockPanelResult_Container").Controls.Cast<Control>().Single();
            Assert.Equal("权属信息统计", Field<Control>(form, typeof(MainForm), "dockPanelResult").Text);
            DataTable table = (DataTable)Field<DevExpress.XtraGrid.GridControl>(result, typeof(ZenroZo.AlveZa.ResultControl3), "gridControl2").DataSource;
            // J1-J2 entered twice; the points take their pipes' date
            Assert.Equal(new[] { "市自来水公司 饮用水（上水） 7 672.00 8" },
                table.Rows.Cast<DataRow>().Select(r => r["权属单位"] + " " + r["管线类别"] + " " + r["管线段数(条)"] + " " + r["管线总长度(米)"] + " " + r["管点总数(个)"]));

            // all three units: the gas counts on a range of its first day alone, not on one from the day after
            units.SetItemChecked(units.Items.IndexOf("市排水公司"), true);
            foreach (int from in new[] { 1, 2 })
            {
                Field<DateEdit>(frm, typeof(QSXXStaticFrm), "dateEditStart").DateTime = new DateTime(2021, 6, from);
                Field<DateEdit>(frm, typeof(QSXXStaticFrm), "dateEditEnd").DateTime = from == 1 ? new DateTime(2021, 6, 1) : new DateTime(2021, 12, 31);
                typeof(Control).GetMethod("OnClick", Any).Invoke(Field<SimpleButton>(frm, typeof(QSXXStaticFrm), "simpleButton1"), new object[] { EventArgs.Empty });
                Application.DoEvents();
                result = Field<Control>(form, typeof(MainForm), "dockPanelResult_Container").Controls.Cast<Control>().Single();
                table = (DataTable)Field<DevExpress.XtraGrid.GridControl>(result, typeof(ZenroZo.AlveZa.ResultControl3), "gridControl2").DataSource;
                Assert.Equal(from == 1 ? new[] { "市燃气公司 天然气 8 719.50 10" } : new string[0],
                    table.Rows.Cast<DataRow>().Select(r => r["权属单位"] + " " + r["管线类别"] + " " + r["管线段数(条)"] + " " + r["管线总长度(米)"] + " " + r["管点总数(个)"]));
            }
        }

        [Fact]
        public void DistrictStatistics_CountsEachKindsPipesInTheTickedDistrict()
        {
            user.Ribbon("行政区划统计");
            StaticAreaFrm frm = Application.OpenForms.OfType<StaticAreaFrm>().Single();
            // the districts of the map layer BOUA, ticked
            ZenroZo.AlveZa.SQLStatics.StaticAreaFrmGrid district = ((System.Collections.Generic.List<ZenroZo.AlveZa.SQLStatics.StaticAreaFrmGrid>)
                Field<DevExpress.XtraGrid.GridControl>(frm, typeof(StaticAreaFrm), "gridControl1").DataSource).Single();
            Assert.Equal("城东区", district.MC);
            Assert.True(district.Check);
            typeof(Control).GetMethod("OnClick", Any).Invoke(Field<SimpleButton>(frm, typeof(StaticAreaFrm), "simpleButton1"), new object[] { EventArgs.Empty });
            Application.DoEvents();

            Control result = Field<Control>(form, typeof(MainForm), "dockPanelResult_Container").Controls.Cast<Control>().Single();
            Assert.Equal("行政区域统计", Field<Control>(form, typeof(MainForm), "dockPanelResult").Text);
            DataTable table = (DataTable)Field<DevExpress.XtraGrid.GridControl>(result, typeof(ZenroZo.AlveZa.ResultControl3), "gridControl2").DataSource;
            // water: J1-J2 and J4 entered twice; rain: its three lines; gas: Q9-Q10 drawn 0.5 m short of Q10 (length from the points, projected from the shape)
            Assert.Equal(new[] { "城东区 饮用水（上水） 7 672 672 8", "城东区 雨水 3 235.71 235.71 4", "城东区 天然气 8 720 719.5 10" },
                table.Rows.Cast<DataRow>().Select(r => r["区域名称"] + " " + r["管线类别"] + " " + r["管线段数(条)"] + " " + r["管线总长度(米)"] + " " + r["管线投影总长度(米)"] + " " + r["管点总数(个)"]));
        }
    }
}
