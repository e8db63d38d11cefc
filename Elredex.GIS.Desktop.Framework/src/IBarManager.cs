/*
 * Declares the toolbar manager contract. Toolbars are built from an XML file name or from an
 * XmlDocument that is already loaded, then enumerated through IEnumToolBar, refreshed, and updated
 * for the current tool. It also finds commands and command-line commands by name, shows status
 * messages tagged with a message type, and attaches context menus to WinForms controls. Toolbar
 * layout is saved to or restored from an XML file together with a dock manager passed as object.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using System.Windows.Forms;
using ESRI.ArcGIS.SystemUI;
using System.Collections;
using DevExpress.XtraBars.Docking;

namespace Elredex.GIS.Desktop.Framework
{
    public interface IBarManager
    {
        #region 属性
        /// <summary>
        /// 主框架工具条容器
        /// </summary>
        object ToolbarContainer
        {
            get;
            set;
        }

        /// <summary>
        /// 状态条
        /// </summary>
        IStatusBar StatusBar
        {
            get;
            set;
        }
        #endregion

        #region 方法
        /// <summary>
        /// 通过命令名初始化一个命令
        /// </summary>
        /// <param name="sCommandName"></param>
        /// <returns></returns>
        ICommand FindCommand(string sCommandName);

        void CreateToolBar(string sXmlFileName);

        void CreateToolBar(System.Xml.XmlDocument xmlDocument);

        void RefreshToolBar();

        /// <summary>
        /// 返回主程序可用的所有工具条的集合
        /// </summary>
        IEnumToolBar ToolBars
        {
            get;
        }

        /// <summary>
        /// 主框架接口
        /// </summary>
        IFramework Framework
        {
            // Framework is write-only here, so an implementation receives the framework but
            // callers cannot read it back through this interface.
            set;
        }


        void DisplayStatusInfo(enumMessageType messageType, string sInfo);


        void UpdateContent(ESRI.ArcGIS.SystemUI.ITool pCurrentTool);

        void UpdateContent(string sToolName);

        void SetCustomPopupContextMenu(Control pControl);

        void SetDefaultPopupContextMenu(Control pControl);

        void RegisterControlWithPopupContext(IControlContextMenu pControlContextMenu);

        void RecordToolBarsState(string sXmlFileName, object dockManager);

        void InitialToolBarsState(string sXmlFileName, object dockManager);

        IList<ICommandCommandLine> FindCommandCommandLine(string commandCommandLineName);

        IList<ICommandCommandLine> GetAllCommandCommandLine();
        #endregion
    }

}
