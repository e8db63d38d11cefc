/*
 * Dispatches the CAD export to one of six registered export commands, chosen from the export
 * settings held in Global.SCSZ. OnClick reads only the first CADLIST entry and looks for its first
 * CADXX option whose SFXZ flag is set. It then runs, through the framework, the command matched to
 * that option's trimmed GCM text. Nothing happens when the settings are null, the lists are empty,
 * no option is selected or the text matches no case.
 */
using System;
 
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using System.Windows.Forms;
using ZenroZo.FrameWork;


namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    //实现选择集,工程,图幅,自定义四种CAD导出方式
    public partial class ExportCAD:BaseCommand
    {
         #region Overriden Class Methods
        public override void OnCreate(object hook)
        {
           
            if (hook != null)
            {
                m_MapControl = hook as IMapControlDefault;
            }
        }

        /// <summary>
        /// Occurs when this command is clicked
        /// </summary>
        public override void OnClick()
        {
            // Each guard stops on missing settings before any indexing, so an empty CADLIST or
            // CADXX yields no export rather than an index error.
            if (Global.SCSZ != null)
            {
                if (Global.SCSZ.CADLIST.Count > 0)
                {
                    if (Global.SCSZ.CADLIST[0].CADXX.Count > 0)
                    {
                        for (int i = 0; i < Global.SCSZ.CADLIST[0].CADXX.Count; i++)
                        {
                            if (Global.SCSZ.CADLIST[0].CADXX[i].SFXZ == true)
                            {
                                String gcm = Global.SCSZ.CADLIST[0].CADXX[i].GCM.ToString().Trim();
                                // Matching is exact after trimming: for example "图幅(含属性)" runs
                                // ExportTFCAD1, while any other text falls to default and does
                                // nothing.
                                switch (gcm)
                                {
                                    case "工程":
                                        {
                                            Global.Framework.ExecuteCommand(Global.Framework.FindCommand("ExportGCCAD"));
                                            break;
                                        }
                                    case "图幅(含属性)":
                                        {
                                            Global.Framework.ExecuteCommand(Global.Framework.FindCommand("ExportTFCAD1"));
                                            break;
                                        }
                                    case "图幅(无属性)":
                                        {
                                            Global.Framework.ExecuteCommand(Global.Framework.FindCommand("ExportTFCAD2"));
                                            break;
                                        }
                                    case "自定义(含属性)":
                                        {
                                            Global.Framework.ExecuteCommand(Global.Framework.FindCommand("ExportZDYCAD1"));
                                            break;
                                        }
                                    case "自定义(无属性)":
                                        {
                                            Global.Framework.ExecuteCommand(Global.Framework.FindCommand("ExportZDYCAD2"));
                                            break;
                                        }
                                    case "选择集":
                                        {
                                            Global.Framework.ExecuteCommand(Global.Framework.FindCommand("ExportXZJCAD1"));
                                            break;
                                        }

                                    default: break;
                                }
                                // Leaves the loop after the first selected option, so only one
                                // export runs per click even when several options carry SFXZ.
                                break;
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
