/*
 * Runs one of four export commands, chosen by the first selected entry in the global output
 * settings. OnCreate keeps the map control passed in as the hook. OnClick reads
 * Global.SCSZ.FBSJLIST[0].FBSJXX and finds the first item whose SFXZ is set. It matches that
 * item's trimmed GCM text against four labels and passes the matching command name to FindCommand
 * and then ExecuteCommand.
 */
using System;

using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{

    /// <summary>
    /// 导入导出功能
    /// </summary>
    public partial class ExportFB : BaseCommand
    {
        public ExportFB()
        {

        }

        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                // The hook is cast with as, so a hook that is not an IMapControlDefault leaves
                // m_MapControl null instead of throwing.
                m_MapControl = hook as IMapControlDefault;
            }
        }

        public override void OnClick()
        {
            // The click does nothing when the settings are null, FBSJLIST is empty, or its first
            // entry has no items. Entries after FBSJLIST[0] are never read.
            if (ZenroZo.FrameWork.Global.SCSZ != null)
            {
                if (ZenroZo.FrameWork.Global.SCSZ.FBSJLIST.Count > 0 && ZenroZo.FrameWork.Global.SCSZ.FBSJLIST[0].FBSJXX.Count > 0)
                {
                    if (ZenroZo.FrameWork.Global.SCSZ.FBSJLIST[0].FBSJXX.Count > 0)
                    {
                        for (int i = 0; i < ZenroZo.FrameWork.Global.SCSZ.FBSJLIST[0].FBSJXX.Count; i++)
                        {
                            #region  判断选择的输出类型
                            if (ZenroZo.FrameWork.Global.SCSZ.FBSJLIST[0].FBSJXX[i].SFXZ)
                            {
                                // GCM is trimmed so that surrounding whitespace does not stop a
                                // match. A value that matches none of the four labels runs no
                                // command but still ends the loop below.
                                switch (ZenroZo.FrameWork.Global.SCSZ.FBSJLIST[0].FBSJXX[i].GCM.ToString().Trim())
                                {
                                    case "工程":
                                        {
                                            //输出所有工程数据
                                            ZenroZo.FrameWork.Global.Framework.ExecuteCommand(ZenroZo.FrameWork.Global.Framework.FindCommand("ExportGCFB"));
                                            break;
                                        }
                                    case "自定义":
                                        {
                                            //输出自定义数据
                                            ZenroZo.FrameWork.Global.Framework.ExecuteCommand(ZenroZo.FrameWork.Global.Framework.FindCommand("ExportZDYFB"));
                                            break;
                                        }
                                    case "图幅":
                                        {
                                            //输出当前图幅的数据
                                            ZenroZo.FrameWork.Global.Framework.ExecuteCommand(ZenroZo.FrameWork.Global.Framework.FindCommand("ExportTFFB"));
                                            break;
                                        }
                                    case "选择集":
                                        {
                                            //输出选择集中的数据
                                            ZenroZo.FrameWork.Global.Framework.ExecuteCommand(ZenroZo.FrameWork.Global.Framework.FindCommand("ExportXZJFB"));
                                            break;
                                        }
                                }
                                // This break is outside the switch, so it leaves the for loop. If
                                // items 1 and 3 both have SFXZ set, only item 1's command runs.
                                break;
                            }
                            #endregion
                        }
                    }     
                }
            }        
        }
    }
}
