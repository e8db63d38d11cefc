/*
 * Holds the saved layout of the toolbars and dockable windows as two lists. Both are created in
 * the constructor, so neither is ever null.
 */
using System.Collections.Generic;

namespace Elredex.GIS.Desktop.Framework
{
    /// <summary>
    /// 工具栏状态集合类
    /// </summary>
    public class ToolBarsStateClass
    {
        private List<ToolBarState> m_ToolBarsState = null;//工具栏状态集合
        private List<WindowDockState> m_WindowsDockState = null; //窗体状态集合
        /// <summary>
        /// 相关初始化
        /// </summary>
        public ToolBarsStateClass()
        {
            // The properties hand out these lists themselves and have no setters, so callers fill
            // and clear them in place.
            m_ToolBarsState = new List<ToolBarState>();
            m_WindowsDockState = new List<WindowDockState>();
        }
        /// <summary>
        /// 工具栏状态集合
        /// </summary>
        public List<ToolBarState> ToolBarStates { get { return m_ToolBarsState; } }
        /// <summary>
        /// 窗体状态集合
        /// </summary>
        public List<WindowDockState> WindowsDockState { get { return m_WindowsDockState; } }
    }
}
