/*
 * Wraps one DevExpress toolbar so the framework can handle it through IToolBar. Visibility and
 * caption are read from and written to the attached Bar, falling back to false or an empty caption
 * when none is attached. Two flags mark the bar as the main menu or the TOC menu; nothing here
 * acts on them. State captures the bar's docking layout into a ToolBarState for saving, and
 * assigning a ToolBarState pushes that layout back onto the bar.
 */
using System;
using ESRI.ArcGIS.SystemUI;
using DevExpress.XtraBars;
using System.Windows.Forms;

namespace Elredex.GIS.Desktop.Framework
{
    /// <summary>
    /// 工具栏类定义
    /// </summary>
    public class ToolBarClass : IToolBar
    {
        /// <summary>
        /// Last state read or assigned. With no bar attached, State returns it exactly as stored.
        /// </summary>
        private ToolBarState m_State;       //工具栏状态它保存了工具栏的位置、可见下等
        //是否主菜单,Barmanager中会有一个主菜单，这里作为标识用
        private Boolean m_bIsMainMenu = false;
        //是否是目录菜单
        private Boolean m_bIsTocMenu = false;
        //工具栏对象
        private DevExpress.XtraBars.Bar m_pBar = null;

        #region IToolBar 成员
        /// <summary>
        /// 是否主菜单
        /// </summary>
        public Boolean IsMainMenu
        {
            get
            {
                return m_bIsMainMenu;
            }
            set
            {
                m_bIsMainMenu = value;
            }
        }
        /// <summary>
        /// 是否是目录菜单
        /// </summary>
        public Boolean IsTocMenu
        {
            get
            {
                return m_bIsTocMenu;
            }
            set
            {
                m_bIsTocMenu = value;
            }
        }
        /// <summary>
        /// 是否可见
        /// </summary>
        /// <returns></returns>
        public Boolean get_Visible()
        {
            // Without a bar the toolbar counts as hidden.
            if (m_pBar != null)
            {
                return m_pBar.Visible;
            }
            else
                return false;
        }
        /// <summary>
        /// 设置是否可见
        /// </summary>
        /// <param name="visible"></param>
        public void set_Visible(Boolean visible)
        {
            // Without a bar the request is dropped, so get_Visible keeps returning false.
            if (m_pBar != null)
            {
                m_pBar.Visible = visible;
            }
        }
        /// <summary>
        /// IBar对象
        /// </summary>
        public object Bar
        {
            get
            {
                return m_pBar;
            }
            set
            {
                // Values that are not a DevExpress Bar, null included, are ignored, so once a bar
                // is attached this setter cannot detach it.
                if (value is DevExpress.XtraBars.Bar)
                {
                    m_pBar = value as DevExpress.XtraBars.Bar;
                }
            }
        }
        /// <summary>
        /// 显示标题
        /// </summary>
        public String Caption
        {
            get
            {
                // Falls back to an empty string rather than null when no bar is attached.
                if (m_pBar != null)
                {
                    return m_pBar.Text;
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// 工具栏状态
        /// </summary>
        public ToolBarState State
        {
            get
            {
                if (m_pBar == null)
                    return m_State;
                // Every read refreshes the stored state from the live bar, so it reflects any
                // moves or hides made since it was assigned.
                m_State.Text = m_pBar.Text;                
                m_State.DockRow = m_pBar.DockRow;
                m_State.DockCol = m_pBar.DockCol;
                m_State.DockStyle = m_pBar.DockStyle;
                m_State.FloatLocation = m_pBar.FloatLocation;
                m_State.Visble = m_pBar.Visible;
                m_State.Offset = m_pBar.Offset;               
                return m_State;
            }
            set
            {
                // The state is stored even without a bar, but only a bar that is attached now
                // receives it; a bar attached later does not. Text is not copied to the bar, so
                // the caption stays the bar's own.
                m_State = value;
                if (m_pBar != null)
                {
                    m_pBar.DockStyle = m_State.DockStyle;
                    m_pBar.DockRow = m_State.DockRow;
                    m_pBar.DockCol = m_State.DockCol;
                    m_pBar.FloatLocation = m_State.FloatLocation;
                    m_pBar.Visible = m_State.Visble;
                    m_pBar.Offset = m_State.Offset;
                }
            }
        }
        #endregion
        /// <summary>
        /// 构造
        /// </summary>
        public ToolBarClass()
        {
        }
    }
}
