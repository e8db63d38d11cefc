/*
 * Singleton that maps UI components to ArcGIS commands and runs the matching command when a bar
 * item, navigation link or other component is clicked. Clicks from bar items, nav bar links and
 * plain EventArgs handlers all funnel into Execute(Component), which looks the component up by
 * position in three parallel lists. If the command is also a tool, it becomes the current tool of
 * the map set through MainMap. UpdateUICheckStatus copies each command's Checked state back to its
 * check item.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Controls;
using System.Collections;
using System.ComponentModel;
using DevExpress.XtraNavBar;

namespace ZenroZo.FrameWork
{
    /// <summary>
    /// 命令管理类
    /// </summary>
    public class CommandManager
    {

        /// <summary>
        /// Shared instance, created on the first GetInstance call.
        /// </summary>
        private static CommandManager FCommandManager;
        /// <summary>
        /// Parallel list: index i in FCommandNames, FCommands and FUIs describes one entry, and
        /// loops run to FCommandNames.Count while indexing the others, so all three must stay the
        /// same length.
        /// </summary>
        private System.Collections.ArrayList FCommandNames;
        private System.Collections.ArrayList FCommands;
        private IMapControlDefault pMapControl;

        /// <summary>
        /// 保存点击命令所在的component
        /// </summary>
        private System.Collections.ArrayList FUIs;

        private CommandManager()
        {
            FCommandNames = new System.Collections.ArrayList();
            FCommands = new System.Collections.ArrayList();
            FUIs = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Linear search by Equals, so if a component appears twice only the first entry runs; if
        /// there is no match, nothing happens.
        /// </summary>
        private void Execute(Component AComponent)
        {
            for (int i = 0; i < FCommandNames.Count; i++)
            {
                if (FUIs[i].Equals(AComponent))
                {
                    ICommand lCommand = FCommands[i] as ICommand;
                    if ((lCommand as ITool) != null)
                    {
                        // MainMap must be set before a tool command runs; other commands leave the
                        // current tool unchanged.
                        pMapControl.CurrentTool = (lCommand as ITool);
                    }

                        lCommand.OnClick();

                        // Lets pending window messages such as repaints be processed before
                        // control returns to the caller.
                        System.Windows.Forms.Application.DoEvents();
                        
                    return;
                }
            }
        }

        private void Execute(object Sender, ItemClickEventArgs e)
        {
            Execute(e.Item);
        }

        private void Execute(object Sender, EventArgs e)
        {
            Execute(Sender as Component);
        }
        
        public static CommandManager GetInstance()
        {
            if (FCommandManager == null)
            {
                FCommandManager = new CommandManager();
            }
            return FCommandManager;
        }

        

        /// <summary>
        /// Only BarCheckItem entries are touched; other UI kinds keep their state.
        /// </summary>
        public void UpdateUICheckStatus()
        {
            for (int i = 0; i < FCommandNames.Count; i++)
            {
                if (FUIs[i] is BarCheckItem)
                {
                    (FUIs[i] as BarCheckItem).Checked = (FCommands[i] as ICommand).Checked;
                }
            }
        }

        public IMapControlDefault MainMap
        {
            get { return pMapControl; }
            set { pMapControl = value; }
        }

        private void CommandManager_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            Execute(sender as Component);
        }
    }
}
