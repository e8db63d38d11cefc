/*
 * Exports pipeline data lying within a map sheet chosen in a query form. Clicking the command
 * opens Form_TFQuery. When that form raises SelectMessage, the handler reads the global output
 * settings, collects the map layers flagged there, and passes them to ExportZYHandler with the
 * form's result geometry and the chosen type. The command and its handler share only the form kept
 * in frm_Tf.
 */
using System;
using System.Collections;
using System.Reflection;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ADF.BaseClasses;
using DCIWindows;
using Elredex.GIS.Desktop.Utility;
namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    #region 将当前所选图幅范围内数据输出标注点线表格式：输出所选更新范围内的所有数据（Access）
    public partial class ExportTFZY : BaseCommand
    {
        /// <summary>
        /// Latest query form opened by OnClick; the export handler reads its ResultGeometry, so the
        /// field must still refer to that form when SelectMessage fires.
        /// </summary>
        private Form_TFQuery frm_Tf;
        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                // A hook of any other type yields null here, and both the query form and the layer
                // lookup then work without a map.
                m_MapControl = hook as ESRI.ArcGIS.Controls.IMapControlDefault;

            }
            m_name = "ExportTFZY";
        }
        public override void OnClick()
        {
            ZenroZo.FrameWork.Global.OutputMessage(this, "将当前所选图幅范围内数据输出标注点线表格式：输出所选更新范围内的所有数据（Access）");


            frm_Tf = new Form_TFQuery(m_MapControl);
            frm_Tf.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
            frm_Tf.OkButtonName = "输出(&T)";
            // The export itself runs later in this handler, when the user confirms in the form.
            frm_Tf.SelectMessage += new Form_TFQuery.OKEventHandler(frmTF_SelectMessage);
            // Shown modeless, so OnClick returns at once and does no export itself.
            frm_Tf.Show();
        }
        private void frmTF_SelectMessage()
        {
            IFeatureLayer pFeaturelayer = null;
            ArrayList pLayerlist = new ArrayList();
            // Only the first entry of ZYSJLIST is read, and the break at the end of the block
            // stops after the first entry whose SFXZ is set.
            for (int n = 0; n < ZenroZo.FrameWork.Global.SCSZ.ZYSJLIST[0].ZYSJXX.Count; n++)
            {
                if (ZenroZo.FrameWork.Global.SCSZ.ZYSJLIST[0].ZYSJXX[n].SFXZ)
                {
                    System.Reflection.PropertyInfo[] pinfoTC = ZenroZo.FrameWork.Global.SCSZ.ZYSJLIST[0].ZYSJXX[n].TCLIST[0].GetType().GetProperties();//图层                  
                    foreach (System.Reflection.PropertyInfo info in pinfoTC)
                    {
                        // Each property of the layer flag object whose value prints as "true" (any
                        // case) is taken as a layer name to find in the map; for example, two true
                        // properties put two layers into pLayerlist.
                        if (info.GetValue(ZenroZo.FrameWork.Global.SCSZ.ZYSJLIST[0].ZYSJXX[n].TCLIST[0], null).ToString().ToLower() == "true")
                        {
                            pFeaturelayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(info.Name, m_MapControl.Map);
                            pLayerlist.Add(pFeaturelayer);
                        }
                    }
                    System.Reflection.PropertyInfo[] pinfoLX = ZenroZo.FrameWork.Global.SCSZ.ZYSJLIST[0].ZYSJXX[n].LX[0].GetType().GetProperties();//类型                              
                    foreach (System.Reflection.PropertyInfo info in pinfoLX)
                    {
                        // The first true property of the type object names the export type; the
                        // break after the export keeps it to one type.
                        if (info.GetValue(ZenroZo.FrameWork.Global.SCSZ.ZYSJLIST[0].ZYSJXX[n].LX[0], null).ToString().ToLower() == "true")
                        {
                            // The layer check only runs once a type is found, so when no type is
                            // flagged there is neither a message nor an export.
                            if (pLayerlist.Count == 0)
                            {
                                System.Windows.Forms.MessageBox.Show("请先设置要输出专业管线的图层.", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                return;
                            }
                            ExportZYHandler efd = new ExportZYHandler();
                            efd.ExportData(pLayerlist, frm_Tf.ResultGeometry, info.Name.ToString().Trim(),"图幅");
                            break;
                        }
                    }
                    break;
                }
            }
        }
    }
    #endregion
}
