/*
 * Exports pipeline data inside a polygon the user draws on the map. Clicking the tool stores its
 * name in the global CheckButtonName, which Checked compares against, so the tool shows as active
 * while that name stays stored. A left-button press starts polygon tracking, and the drawn shape
 * is cut to the map's clip geometry when one is set. The layers and export type flagged in the
 * global GIS output settings are then handed with that shape to ExportGISData. Any exception
 * during clipping or export is shown in a message box.
 */
using System;
using System.Collections;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ADF.BaseClasses;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Elredex.GIS.Desktop.Utility;
using Geometry = ESRI.ArcGIS.Geometry;
using Reflection = System.Reflection;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    #region 自定义范围内数据输出标注点线表格式
    /// <summary>
    /// 在目标区域，绘制多边形，进行数据输出 
    /// </summary>
    public partial class ExportZDYGIS : BaseTool
    {
        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                m_pMapControl = hook as ESRI.ArcGIS.Controls.IMapControlDefault;
            }
            this.m_name = "ExportZDYGIS";
        }
        public override void OnClick()
        {
            ZenroZo.FrameWork.Global.OutputMessage(this, "自定义范围输出标注点线表格式：在目标区域，绘制多边形，进行数据输出");
            // Checked returns true only while this exact name stays in the shared global, so
            // storing any other name there unchecks the tool.
            ZenroZo.FrameWork.Global.CheckButtonName = "ExportZDYGIS";
        }
        public override bool Checked
        {
            get
            {
                if (ZenroZo.FrameWork.Global.CheckButtonName == "ExportZDYGIS")
                    return true;
                else
                    return false;
            }
        }
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            // Only the left button (value 1) starts a drawing; other buttons do nothing.
            if (Button == 1)
            {
                if (m_pMapControl != null)
                {
                    // A null result from tracking skips the whole export.
                    Geometry.IGeometry pInput = this.m_pMapControl.TrackPolygon();
                    if (pInput != null)
                    {
                        // The tracked shape is given the map's spatial reference so the
                        // intersection and the export treat it in map coordinates.
                        pInput.SpatialReference = m_pMapControl.Map.SpatialReference;
                        try
                        {
                            Geometry.IGeometry pClip = null;
                            Geometry.IGeometry pRef = this.m_pMapControl.Map.ClipGeometry;
                            // With a clip geometry set, only the overlap of the drawn polygon and
                            // the clip area is exported; without one, the drawn polygon is used as
                            // is.
                            if (pRef!=null)
                            {
                               Geometry.ITopologicalOperator pTopo = pRef as Geometry.ITopologicalOperator;
                               // The clip geometry is simplified before Intersect, and the 2D
                               // dimension asks for a polygon result.
                               pTopo.Simplify();
                               pClip = pTopo.Intersect(pInput, ESRI.ArcGIS.Geometry.esriGeometryDimension.esriGeometry2Dimension);
                            }
                            else
                            {
                                 pClip = pInput;
                            }
                            IFeatureLayer pFeaturelayer = null;
                            System.Collections.ArrayList pLayerlist=new ArrayList();
                            // Same selection as the map-sheet export: only GISLIST[0] is read, and
                            // the outer break stops after its first entry with SFXZ set.
                            for (int n = 0; n < ZenroZo.FrameWork.Global.SCSZ.GISLIST[0].GISXX.Count; n++)
                            {
                                if (ZenroZo.FrameWork.Global.SCSZ.GISLIST[0].GISXX[n].SFXZ)
                                {
                                    System.Reflection.PropertyInfo[] pinfoTC = ZenroZo.FrameWork.Global.SCSZ.GISLIST[0].GISXX[n].TCLIST[0].GetType().GetProperties();//图层                  
                                    foreach (System.Reflection.PropertyInfo info in pinfoTC)
                                    {
                                        // Every property of the layer flag object whose value
                                        // prints as "true" names a map layer to add to the export
                                        // list.
                                        if (info.GetValue(ZenroZo.FrameWork.Global.SCSZ.GISLIST[0].GISXX[n].TCLIST[0], null).ToString().ToLower() == "true")
                                        {
                                            pFeaturelayer=Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(info.Name,m_pMapControl.Map);
                                            pLayerlist.Add(pFeaturelayer);
                                        }
                                    }
                                    System.Reflection.PropertyInfo[] pinfoLX = ZenroZo.FrameWork.Global.SCSZ.GISLIST[0].GISXX[n].LX[0].GetType().GetProperties();//类型                              
                                    foreach (System.Reflection.PropertyInfo info in pinfoLX)
                                    {
                                        if (info.GetValue(ZenroZo.FrameWork.Global.SCSZ.GISLIST[0].GISXX[n].LX[0], null).ToString().ToLower() == "true")
                                        {
                                            // The exporter receives this tool's map control, the
                                            // clipped shape, the first flagged type name and the
                                            // mode text "自定义"; the break keeps it to one type.
                                            ExportGISData efd = new ExportGISData(); efd.MapControl = m_pMapControl;
                                            efd.ExportData(pLayerlist, pClip, info.Name.ToString().Trim(), "自定义");
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors from clipping or export end here as a message box rather than
                            // leaving the mouse handler.
                            XtraMessageBox.Show(ex.Message);
                        }
                    }
                }
            }
        }
    }
    #endregion
}
