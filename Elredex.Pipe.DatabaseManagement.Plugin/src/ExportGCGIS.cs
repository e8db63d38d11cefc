/*
 * Exports data for a project area chosen in a query form, with the export format also read from
 * settings. OnClick opens Form_XMQuery, configured from the index settings, and subscribes to its
 * SelectMessage event. On selection, the handler walks the settings list until it finds the first
 * entry with SFXZ set. From that entry it collects map layers flagged "true" in TCLIST[0], then
 * takes the first "true" property of LX[0] as the format name. It hands both to
 * ExportGISData.ExportData with the "工程" range tag, then calls Common.GCInfoMaintenance with the
 * form's pPointBuffer.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.SystemUI;
using DCIWindows;
using ZenroZo.DataExp;
using ESRI.ArcGIS.Carto;
using Elredex.GIS.Desktop.Utility;
using ZenroZo.FrameWork;
using System.Collections;
using System.Reflection;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class ExportGCGIS : BaseCommand
    {
        /// <summary>
        /// Kept so the later SelectMessage handler reads the geometry and buffer from the form that
        /// raised it.
        /// </summary>
        private Form_XMQuery frm;

        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                m_MapControl = hook as IMapControlDefault;
            }
            m_name = "ExportGCGIS";
        }
        public override void OnClick()
        {
            ZenroZo.FrameWork.Global.OutputMessage(this, "输出可更新点线表文件：输出所选工程范围内的所有数据（Access）");
            frm = new Form_XMQuery(m_MapControl);
            frm.FeatureClassName = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetIndexManageLayer("更新范围索引定位", Global.PipeDataBaseId);
            frm.KeyFieldName = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetIndexManageField("更新范围索引定位", Global.PipeDataBaseId);
            frm.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
            frm.FormName = "工程输出点线表";
            frm.Show();
            frm.SelectMessage += new Form_XMQuery.OKEventHandler(frm_SelectMessage);
        }
        void frm_SelectMessage()
        {
            IFeatureLayer pFeatLayer = null;
            ArrayList arrFeatLayer = new ArrayList();
            for (int i = 0; i < Global.SCSZ.GISLIST[0].GISXX.Count; i++)
            {
                if (Global.SCSZ.GISLIST[0].GISXX[i].SFXZ)
                {
                    // A property name is used as a layer name; its value, compared as lowercase
                    // text with "true", decides whether that layer is added.
                    PropertyInfo[] propterLYinfos = Global.SCSZ.GISLIST[0].GISXX[i].TCLIST[0].GetType().GetProperties();
                    foreach (PropertyInfo propertyinfo in propterLYinfos)
                    {
                        if (propertyinfo.GetValue(Global.SCSZ.GISLIST[0].GISXX[i].TCLIST[0], null).ToString().ToLower() == "true")
                        {
                            pFeatLayer = LayerHelper.GetFeatureLayerFromMap(propertyinfo.Name, m_MapControl.Map);
                            arrFeatLayer.Add(pFeatLayer);
                        }
                    }

                    // The LX properties act as a choice of format. The first whose value is "true"
                    // gives its trimmed name as the format, and the break below stops further
                    // exports, so at most one runs.
                    PropertyInfo[] propterLXinfos = Global.SCSZ.GISLIST[0].GISXX[i].LX[0].GetType().GetProperties();
                    foreach (PropertyInfo propertyinfo in propterLXinfos)
                    {
                        if (propertyinfo.GetValue(Global.SCSZ.GISLIST[0].GISXX[i].LX[0], null).ToString().ToLower() == "true")
                        {
                            ExportGISData aGISdata = new ExportGISData();
                            aGISdata.MapControl = this.m_MapControl;
                            aGISdata.ExportData(arrFeatLayer, frm.ResultGeometry, propertyinfo.Name.ToString().Trim(), "工程");//输出点线表数据
                            break;
                        }
                    }
                    
                    // Only the first entry with SFXZ set is processed.
                    break;
                }
            }

            Common.GCInfoMaintenance(frm.pPointBuffer);
        }

    }
}
