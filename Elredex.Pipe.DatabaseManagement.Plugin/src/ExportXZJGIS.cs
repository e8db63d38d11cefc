/*
 * A command that exports map layers through ExportGISData, driven by the global GIS export
 * settings. It takes the first GISXX entry whose SFXZ flag is set and gathers the layers named by
 * the true-valued properties of its TCLIST[0]. It then starts one export, named after the first
 * true-valued property of its LX[0]. A click therefore starts at most one export.
 */
using System;
using ESRI.ArcGIS.ADF.BaseClasses;
using System.Data;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.SystemUI;
using System.Collections;
using ZenroZo.DataExp;
using ZenroZo.FrameWork;
using System.Reflection;
using Elredex.GIS.Desktop.Utility;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.Geodatabase;
using ZenroZo;
using Elredex.Pipe.BusinessModules;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.ADF.CATIDs;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class ExportXZJGIS : BaseCommand
    {
        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                // A hook that is not a map control yields null here; a null hook leaves the field
                // as it was.
                m_MapControl = hook as IMapControlDefault;
            }
            m_name = "ExportXZJGIS";
        }

        public override void OnClick()
        {
            IFeatureLayer pfeaturelayer = null;
            ArrayList selectDWLayer = new ArrayList();

            for (int i = 0; i < Global.SCSZ.GISLIST[0].GISXX.Count; i++)
            {
                if (Global.SCSZ.GISLIST[0].GISXX[i].SFXZ)
                {
                    // Reflection over TCLIST[0]: each property whose value prints as "true" is a
                    // layer name that is looked up in the map.
                    PropertyInfo[] piarrtc = Global.SCSZ.GISLIST[0].GISXX[i].TCLIST[0].GetType().GetProperties();
                    foreach (PropertyInfo p in piarrtc)
                    {
                        if (p.GetValue(Global.SCSZ.GISLIST[0].GISXX[i].TCLIST[0], null).ToString().ToLower() == "true")
                        {
                            pfeaturelayer = LayerHelper.GetFeatureLayerFromMap(p.Name, m_MapControl.Map);
                            selectDWLayer.Add(pfeaturelayer);
                        }
                    }

                    // A second pass over LX[0] picks the export option; the property's name goes
                    // to the export as its type name.
                    PropertyInfo[] piarrlx = Global.SCSZ.GISLIST[0].GISXX[i].LX[0].GetType().GetProperties();
                    foreach (PropertyInfo p in piarrlx)
                    {
                        if (p.GetValue(Global.SCSZ.GISLIST[0].GISXX[i].LX[0], null).ToString().ToLower() == "true")
                        {
                            ExportGISData GISData = new ExportGISData() { MapControl = m_MapControl };
                            // A layer name that is not in the map may still add an entry to the
                            // list, and that entry goes into the export as it is. The mode is 选择集
                            // whatever the option's name, so that the export takes the map's selection.
                            GISData.ExportData(selectDWLayer, null, p.Name.ToString().Trim(), "选择集");

                            // Only the first true option is exported, even if several are set.
                            break;
                        }
                    }
                    // Stops at the first GISXX entry with SFXZ set; later flagged entries are
                    // never read.
                    break;
                }
            }

        }
    }

}
