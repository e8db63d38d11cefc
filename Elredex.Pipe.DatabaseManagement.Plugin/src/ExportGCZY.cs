/*
 * Exports the point and line tables of one pipe discipline for a project area the user picks.
 * OnClick opens a modeless Form_XMQuery on the index layer and key field looked up for the current
 * pipe database. When the form raises SelectMessage, frm_SelectMessage reads the first enabled
 * discipline in the global SCSZ settings. Its TCLIST[0] properties set to "true" name the layers,
 * and its first LX[0] property set to "true" names the export type. ExportZYHandler exports those
 * layers within the form's ResultGeometry, and Common.GCInfoMaintenance then receives the form's
 * pPointBuffer.
 */
using ZenroZo.FrameWork;
using DCIWindows;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using System;
using System.Collections;
using System.Windows.Forms;
using Elredex.GIS.Desktop.Utility;
using ESRI.ArcGIS.Carto;
using System.Reflection;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class ExportGCZY : BaseCommand
    {
        /// <summary>  
        /// 输出管线专业点线表  
        /// 
        /// 控制字段 SCSZ.xml 中的  <ZYSJXX SFXZ="true" GCM="供电">
        /// 用到了common.cs 的插旗号
        /// 用到了 ExportZYHandler.cs
        /// </summary>  
        private DCIWindows.Form_XMQuery frm;
        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                m_MapControl = hook as IMapControlDefault;
            }
            base.m_name = "ExportGCZY";


        }

        public override void OnClick()
        {
            ZenroZo.FrameWork.Global.OutputMessage(this, "输出可更新点线表文件：输出所选工程范围内的所有数据（Access）");
            frm = new Form_XMQuery(m_MapControl);
            frm.FeatureClassName = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetIndexManageLayer("更新范围索引定位", ZenroZo.FrameWork.Global.PipeDataBaseId);
            frm.KeyFieldName = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetIndexManageField("更新范围索引定位", ZenroZo.FrameWork.Global.PipeDataBaseId);
            frm.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
            frm.FormName = "工程输出点线表";
            frm.Show();
            // The handler reads the frm field, not the sender, so it works on the form opened most
            // recently.
            frm.SelectMessage += new Form_XMQuery.OKEventHandler(frm_SelectMessage);
        }

        void frm_SelectMessage()
        {
            IFeatureLayer pFeatrueLayer = null;
            ArrayList LayerList = new ArrayList();
            // Only ZYSJLIST[0] is scanned. The break at the end of the if stops at the first entry
            // with SFXZ true, so one run exports one discipline at most.
            for (int r = 0; r < ZenroZo.FrameWork.Global.SCSZ.ZYSJLIST[0].ZYSJXX.Count; r++)
            {
                if (ZenroZo.FrameWork.Global.SCSZ.ZYSJLIST[0].ZYSJXX[r].SFXZ == true)
                {
                    // Each property of the entry's TCLIST[0] set to "true" names a map layer.
                    PropertyInfo[] p_zysj = ZenroZo.FrameWork.Global.SCSZ.ZYSJLIST[0].ZYSJXX[r].TCLIST[0].GetType().GetProperties();
                    foreach (PropertyInfo prop in p_zysj)
                    {
                        // ToLower makes the match case-insensitive, so a value of "True" also
                        // selects the property.
                        if (prop.GetValue(ZenroZo.FrameWork.Global.SCSZ.ZYSJLIST[0].ZYSJXX[r].TCLIST[0], null).ToString().ToLower() == "true")
                        {
                            pFeatrueLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(prop.Name, ((IMapControl3)m_MapControl).Map);
                            LayerList.Add(pFeatrueLayer);

                        }
                    }
                    PropertyInfo[] p_lx = ZenroZo.FrameWork.Global.SCSZ.ZYSJLIST[0].ZYSJXX[r].LX[0].GetType().GetProperties();
                    foreach (PropertyInfo prop in p_lx)
                    {
                        if (prop.GetValue(ZenroZo.FrameWork.Global.SCSZ.ZYSJLIST[0].ZYSJXX[r].LX[0], null).ToString().ToLower() == "true")
                        {
                            // The empty-layer check runs only once an export type is found.
                            // Returning here also skips GCInfoMaintenance.
                            if (LayerList.Count == 0)
                            {
                                MessageBox.Show("请先设置要输出专业管线的图层.", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            ExportZYHandler pExportZY = new ExportZYHandler();
                            // The mode is 工程 whatever the option's name, so that the export takes
                            // the project's area (in mode 选择集 it takes the map's selection).
                            pExportZY.ExportData(LayerList, frm.ResultGeometry, prop.Name.ToString().Trim(), "工程");
                            // Only the first export type set to "true" is exported.
                            break;

                        }
                    }
                    break;
                }

            }
            // This also runs when no entry has SFXZ true or no LX option is set, with nothing
            // exported.
            Common.GCInfoMaintenance(frm.pPointBuffer);
        }

    }
}
