/*
 * Fills the static Global state that other modules read: the logged-in user, the pipe sub-database
 * id, the map tab and page layout controls, and the snap data manager. It also loads the SCSZ and
 * JCSZ settings from XML files beside the executable. It subscribes the form to three static
 * events and removes those subscriptions when the form is disposed. The two handlers below move
 * query results into the result panel and point the page layout at the main map when the print
 * page is chosen.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using Elredex.Framework;
using Elredex.Framework.Modules.Domain;
using Elredex.Pipe.BaseBusiness;
using ESRI.ArcGIS.Controls;
using ZenroZo.AlveZa;
using ZenroZo.FrameWork;
using ZenroZo.FrameWork.Snap;

namespace Elredex.Pipe.PipeCheck
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// 各模块共用的全局状态与事件（命令创建前）：登录用户、管线子库、地图打印页、输出与检查设置、捕捉、
        /// 状态栏消息、查询统计结果、现势数据刷新。
        /// </summary>
        private void SetSharedState()
        {
            //当前登录用户（由同一登录得到；未登录则无）
            Person person = GlobalBusinessHandler.Instance.CurrentPerson;
            // Reset first, so a user from an earlier call does not remain when nobody is logged
            // in.
            Global.CurUser = null;
            if (person != null)
            {
                int userId;
                // If Id is null or not an integer, TryParse leaves userId at 0 and the user is
                // still created.
                int.TryParse(person.Id, out userId);
                Global.CurUser = new ZenroZo.Security.User { UserID = userId, UserName = person.Account, UserPWD = person.Password };
            }

            //管线子库（子库列表中类型为“管线”的库）
            DataRow[] pipeDataBase = ZenroZo.Utility.Chi2EngConversion.GetInstance.SubDataBaseTab.Select("TYPE='管线'");
            // Only the first matching row is used, and with no 管线 row the id is null.
            Global.PipeDataBaseId = pipeDataBase.Length > 0 ? pipeDataBase[0]["DATABASEID"].ToString() : null;

            //地图打印切换：地图页签（页 1 为打印页）与打印页面
            Global.XtraTabControl = xtraTabControlMap;
            Global.PageLayoutControl = (IPageLayoutControlDefault)axPageLayoutControl1.Object;

            //输出设置与检查设置
            Global.SCSZ = ObjectXMLSerializer<SCSZClass>.Load(Application.StartupPath + "\\SCSZ.xml");
            Global.JCSZ = ObjectXMLSerializer<JCSZClass>.Load(Application.StartupPath + "\\JCSZ.xml");

            //捕捉：设置存取于属性库，捕捉引擎挂在主地图上
            Global.DCISnapObj.SnapDataManage = new SnapDataAccessClass { MapCtl = axMapControl1 };

            //工具的提示信息与量算结果显示在状态栏；查询统计的结果显示在结果面板
            Global.OutputMessageEvent += pTool_OutputMsgEvent;
            SQLStatics.ReturnResult += SQLStatics_ReturnResult;
            //编辑开始或保存后，地图按此刻的现势数据重新显示
            Global.MapVersionTimeStrNeedRefresh curDataView = new DataVersionManager.DCIDataVersionManager().GotoCurDataView;
            // The delegate is kept in a local so the Disposed handler removes the very instance
            // that was added. A newly built delegate on another manager would not match.
            Global.CurMapVersionTimeStrNeedRefresh += curDataView;
            // Static events outlive the form, so all three subscriptions are dropped on disposal
            // to stop them calling into a disposed form.
            this.Disposed += delegate
            {
                Global.OutputMessageEvent -= pTool_OutputMsgEvent;
                SQLStatics.ReturnResult -= SQLStatics_ReturnResult;
                Global.CurMapVersionTimeStrNeedRefresh -= curDataView;
            };
        }

        /// <summary>
        /// 查询统计结果：结果控件（定位、导出、图表）放入结果面板并显示。
        /// </summary>
        private void SQLStatics_ReturnResult(string Name, Control ResultControl)
        {
            dockPanelResult_Container.Controls.Clear();
            ResultControl.Dock = DockStyle.Fill;
            dockPanelResult_Container.Controls.Add(ResultControl);
            dockPanelResult.Text = Name;
            dockPanelResult.Visibility = DockVisibility.Visible;
        }

        /// <summary>
        /// 地图页签切换：所在的主页随之显示；切到打印页时，打印页面显示主地图。
        /// </summary>
        private void xtraTabControlMap_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Every page change first selects xtraTabPage2 in the other tab control, before
            // checking which map page is shown.
            xtraTabControl1.SelectedTabPage = xtraTabPage2;
            if (e.Page != xtraTabPageLayout)
                return;
            // The layout is focused on the main map's Map object and redrawn, so the print page
            // shows that map.
            axPageLayoutControl1.ActiveView.FocusMap = axMapControl1.Map;
            axPageLayoutControl1.ActiveView.Refresh();
        }
    }
}
