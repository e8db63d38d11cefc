/*
 * Exports the map's current selection from configured layers through ExportSelectionClass. OnClick
 * finds the first BZDXBLIST[0] entry in the global SCSZ settings with SFXZ true. It collects the
 * map layers named by that entry's TCLIST[0] properties whose value reads "true" in any case. The
 * list and the map control go to ExportDATA, then frmInfoMaintenance opens modally, and finally
 * Global.leng is set to zero.
 */
using ZenroZo.FrameWork;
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
    public partial class ExportXZJ : BaseCommand
    {
        /// <summary>
        /// 输出采集包
        /// 控制字段  SCSZ.xml 中的SCSZ.BZDXBLIST[0].BZDXBXX[p]
        /// 用到了ExportSelectionClass.cs
        /// </summary>
        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                m_MapControl = hook as IMapControlDefault;
            }
            base.m_name = "ExportXZJ";


        }

        public override void OnClick()
        {

            IFeatureLayer pFeatrueLayer = null;
            ArrayList LayerList = new ArrayList();
            // If no entry has SFXZ true, LayerList stays empty and ExportDATA is still called with
            // it.
            for (int p = 0; p < ZenroZo.FrameWork.Global.SCSZ.BZDXBLIST[0].BZDXBXX.Count; p++)
            {
                if (ZenroZo.FrameWork.Global.SCSZ.BZDXBLIST[0].BZDXBXX[p].SFXZ == true)
                {
                    PropertyInfo[] p_TC = ZenroZo.FrameWork.Global.SCSZ.BZDXBLIST[0].BZDXBXX[p].TCLIST[0].GetType().GetProperties();

                    foreach (PropertyInfo prop in p_TC)
                    {
                        if (prop.GetValue(ZenroZo.FrameWork.Global.SCSZ.BZDXBLIST[0].BZDXBXX[p].TCLIST[0], null).ToString().ToLower() == "true")
                        {
                            pFeatrueLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(prop.Name, ((IMapControl3)m_MapControl).Map);
                            LayerList.Add(pFeatrueLayer);

                        }
                    }
                    // Only the first selected entry supplies layers.
                    break;

                }
            }

            ExportSelectionClass pExportSC = new ExportSelectionClass();
            pExportSC.ExportDATA(LayerList, m_MapControl);
            Elredex.Pipe.BusinessModules.frmInfoMaintenance pInfoM = new Elredex.Pipe.BusinessModules.frmInfoMaintenance();
            // ShowDialog blocks, so Global.leng is reset only after the dialog closes.
            pInfoM.ShowDialog();

        
            // 清空缓冲区的长度
            ZenroZo.FrameWork.Global.leng = 0;
        }
    }
}
