/*
 * Exports the data inside a chosen project extent to an Access output. OnClick opens a query form,
 * configured with the feature class and key field that the conversion lookup maps to the
 * update-range index, and subscribes to its SelectMessage event. When the form raises that event,
 * frm_SelectMessage reads the global SCSZ settings by reflection to gather the layers and the
 * export kind. It passes these with the form's ResultGeometry to ExportGISData, then passes the
 * form's pPointBuffer to Common.GCInfoMaintenance.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;
using DCIWindows;
using Elredex.GIS.Desktop.Utility;
using ESRI.ArcGIS.Carto;
using System.Reflection;
using ZenroZo.Utility;
using ZenroZo.FrameWork;
using System.Collections;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class ExportGCFB : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        /// <summary>
        /// Kept as a field so the event handler can read ResultGeometry and pPointBuffer from the
        /// form opened by the most recent click.
        /// </summary>
        Form_XMQuery frm;

        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                this.m_MapControl = hook as IMapControlDefault;
            }

            base.m_name = "ExportGCFB";
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "输出可更新点线表文件：输出所选工程范围内的所有数据（Access）");
            frm = new Form_XMQuery(m_MapControl);
            frm.FeatureClassName = Chi2EngConversion.GetInstance.GetIndexManageLayer("更新范围索引定位", Global.PipeDataBaseId);
            frm.KeyFieldName = Chi2EngConversion.GetInstance.GetIndexManageField("更新范围索引定位", Global.PipeDataBaseId); 
            frm.Owner = Global.SysMainFrm;
            this.frm.FormName = "工程输出点线表";
            this.frm.Show();
            this.frm.SelectMessage += new Form_XMQuery.OKEventHandler(frm_SelectMessage);
        }

        void frm_SelectMessage()
        {
            IFeatureLayer pLayer = null;
            ArrayList pArray = new ArrayList();
            // Only the first FBSJXX entry with SFXZ true is processed, because the break at the
            // end of this block ends the loop. If no entry is marked, nothing is exported, but
            // GCInfoMaintenance still runs.
            for (int i = 0; i < Global.SCSZ.FBSJLIST[0].FBSJXX.Count; i++)
            {
                if (Global.SCSZ.FBSJLIST[0].FBSJXX[i].SFXZ == true)
                {
                    PropertyInfo[] pobjPropertyInfo1 = Global.SCSZ.FBSJLIST[0].FBSJXX[i].TCLIST[0].GetType().GetProperties();
                    PropertyInfo item;
                    foreach (PropertyInfo item_loopVariable in pobjPropertyInfo1)
                    {
                        item = item_loopVariable;
                        // A property counts as selected when its value's text, lower-cased, equals
                        // "true". For example, properties A = true and B = false on TCLIST[0] add
                        // only the map layer named A.
                        if (item.GetValue(Global.SCSZ.FBSJLIST[0].FBSJXX[i].TCLIST[0], null).ToString().ToLower() == "true")
                        {
                            pLayer = LayerHelper.GetFeatureLayerFromMap(item.Name, m_MapControl.Map);
                            pArray.Add(pLayer);
                        }
                    }

                    PropertyInfo[] pobjPropertyInfo = Global.SCSZ.FBSJLIST[0].FBSJXX[i].LX[0].GetType().GetProperties();
                    // The first property of LX[0] whose value reads as true is passed by name to
                    // ExportData. Only one export runs, and none runs if no property is true.
                    foreach (PropertyInfo item1 in pobjPropertyInfo)
                    {
                        if (item1.GetValue(Global.SCSZ.FBSJLIST[0].FBSJXX[i].LX[0], null).ToString().ToLower() == "true")
                        {
                            ExportGISData pExportData = new ExportGISData();
                            pExportData.MapControl = this.m_MapControl;
                            pExportData.ExportData(pArray, frm.ResultGeometry, item1.Name.ToString().Trim(), "工程");
                            break;
                        }
                    }
                    break;
                }
            }
            Common.GCInfoMaintenance(frm.pPointBuffer);
        }
    }
}
