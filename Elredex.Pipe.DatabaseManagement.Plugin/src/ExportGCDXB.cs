/*
 * Exports point-line table data for a project area chosen in a query form. OnCreate keeps the map
 * control from the hook, and OnClick opens Form_XMQuery with its layer and key field taken from
 * the index settings. The click then subscribes to the form's SelectMessage event. When that event
 * fires, the handler gathers map layers flagged "true" in the first chosen settings entry. It
 * passes them, with the form's result geometry, to ExpPLClass.ExpDXData, then calls
 * Common.GCInfoMaintenance with the form's pPointBuffer.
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
    public partial class ExportGCDXB : BaseCommand
    {
        /// <summary>
        /// Holds the form for the handler, which reads ResultGeometry and pPointBuffer from it;
        /// each click replaces it.
        /// </summary>
        private Form_XMQuery frm;

        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                m_MapControl = hook as IMapControlDefault;
            }
            m_name = "ExportGCDXB";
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
            for (int i = 0; i < Global.SCSZ.BZDXBLIST[0].BZDXBXX.Count; i++)
            {
                if (Global.SCSZ.BZDXBLIST[0].BZDXBXX[i].SFXZ)
                {
                     // Each public property of the first TCLIST item is treated as a layer name,
                     // and it is included when its value, as lowercase text, equals "true".
                     PropertyInfo[] propterLYinfos = Global.SCSZ.BZDXBLIST[0].BZDXBXX[i].TCLIST[0].GetType().GetProperties();
                    foreach (PropertyInfo propertyinfo in propterLYinfos)
                    {
                        if (propertyinfo.GetValue(Global.SCSZ.BZDXBLIST[0].BZDXBXX[i].TCLIST[0], null).ToString().ToLower() == "true")
                        {
                            pFeatLayer = LayerHelper.GetFeatureLayerFromMap(propertyinfo.Name, m_MapControl.Map);
                            arrFeatLayer.Add(pFeatLayer);
                        }
                    }
                    // Stops after the first entry with SFXZ set, so only one entry's layer flags
                    // are used.
                    break;
                }
            }
            ExpPLClass exppl = new ExpPLClass();
            exppl.ExpDXData(arrFeatLayer, (ESRI.ArcGIS.Geometry.IGeometry)frm.ResultGeometry);

            // Runs after the export, with the point buffer the form produced.
            Common.GCInfoMaintenance(frm.pPointBuffer);
        }
    }
}
