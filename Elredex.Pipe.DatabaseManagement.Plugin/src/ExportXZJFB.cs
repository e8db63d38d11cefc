/*
 * Exports feature layers chosen in the FBSJ settings through ExportGISData. A click takes the
 * first entry of Global.SCSZ.FBSJLIST[0] whose SFXZ is set and collects a layer for each true flag
 * on its first TCLIST item. It then uses the name of the first true flag on its first LX item as
 * the export option and exports the collected layers in selection mode.
 */
using System;
using System.Collections;
using System.Reflection;

using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geodatabase;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using System.Data;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// Summary description for ExportXZJFB.
    /// </summary>
    public partial class ExportXZJFB : BaseCommand
    {
        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                // A null hook, or a hook that is not a map control, leaves the field unset. m_name
                // is assigned in every case.
                m_MapControl = hook as IMapControlDefault;
            }
            m_name = "ExportXZJFB";
        }

        public override void OnClick()
        {
            // Nothing here catches exceptions, so a failing lookup, reflection call or export goes
            // to the code that invoked the command.
            IFeatureLayer iFeatureLayer = null;
            ArrayList arr = new ArrayList();
            // The break at the end of the selected branch limits the work to the first selected
            // entry. If no entry is selected, nothing is exported.
            for (int i = 0; i < Global.SCSZ.FBSJLIST[0].FBSJXX.Count; i++)
            {
                if (Global.SCSZ.FBSJLIST[0].FBSJXX[i].SFXZ)
                {
                    // Each property name of the first TCLIST item is used as a layer name, and the
                    // property counts when its value, as lowercase text, equals "true".
                    PropertyInfo[] p = Global.SCSZ.FBSJLIST[0].FBSJXX[i].TCLIST[0].GetType().GetProperties();
                    foreach (PropertyInfo pro in p)
                    {
                        if (pro.GetValue(Global.SCSZ.FBSJLIST[0].FBSJXX[i].TCLIST[0], null).ToString().ToLower() == "true")
                        {
                            iFeatureLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(pro.Name, m_MapControl.Map);
                            arr.Add(iFeatureLayer);
                        }
                    }

                    // The flags on the first LX item choose the export option. Only the first true
                    // one triggers an export, and the break stops a second export with a later
                    // option.
                    PropertyInfo[] p2 = Global.SCSZ.FBSJLIST[0].FBSJXX[i].LX[0].GetType().GetProperties();
                    foreach (PropertyInfo pro in p2)
                    {
                        if (pro.GetValue(Global.SCSZ.FBSJLIST[0].FBSJXX[i].LX[0], null).ToString().ToLower() == "true")
                        {
                            ExportGISData ts = new ExportGISData();
                            ts.MapControl= m_MapControl;
                            // If no LX property is true, no export happens even though layers were
                            // collected. The mode is 选择集 whatever the option's name, so that the
                            // export takes the map's selection.
                            ts.ExportData(arr, null, pro.Name.ToString().Trim(), "选择集");
                            break;
                        }
                    }
                    break;
                }
            }
        }
    }
}
