/*
 * Exports pipeline data for a user-drawn polygon. OnClick records this tool's name in a shared
 * global, and Checked reads that same global back. A left mouse press lets the user draw a
 * polygon, which is trimmed to the map's clip geometry when one exists. The export settings are
 * read by reflection: properties set to "true" on the first selected settings entry name the
 * layers to export and the export kind. These go to ExportGISData.ExportData together with the
 * area.
 */
using System;
using System.Linq;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using Elredex.GIS.Desktop.Utility;
using ESRI.ArcGIS.Carto;
using DevExpress.XtraEditors;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 在指定范围输出管线图形
    /// </summary>
    public partial class ExportZDYFB : BaseTool
    {
        public ExportZDYFB()
        {
        }

        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                // The hook is cast with "as", so a hook that is not a map control leaves the field
                // null. OnMouseDown then does nothing.
                m_pMapControl = hook as IMapControlDefault;
            }
            m_name = "ExportZDYFB";
        }

        public override void OnClick()
        {
            ZenroZo.FrameWork.Global.OutputMessage(this, "自定义范围输出标注点线表格式：在目标区域，绘制多边形，进行数据输出");
            // Writing this shared name is what makes Checked report true for this tool.
            ZenroZo.FrameWork.Global.CheckButtonName = "ExportZDYGIS";
        }


        public override bool Checked
        {
            get
            {
                // The state comes from the shared global, so the tool stays checked only until
                // another button writes a different name.
                if (ZenroZo.FrameWork.Global.CheckButtonName == "ExportZDYGIS") return true;
                else return false;
            }
        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            
            // Only the left button, value 1, starts drawing. TrackPolygon returns once the user
            // finishes the polygon.
            if (Button == 1)
            {
                if (m_pMapControl != null)
                {
                    IGeometry pGeometry = m_pMapControl.TrackPolygon();
                    if (pGeometry != null)
                    {
                        // The polygon takes the map's spatial reference so that the intersection
                        // and the export work in the map's coordinate system.
                        pGeometry.SpatialReference = m_pMapControl.Map.SpatialReference;
                        try
                        {
                            IGeometry pGeo = null;
                            // With a clip geometry set, the export area is the 2-D overlap of the
                            // clip and the drawn polygon. Otherwise the polygon is used as drawn.
                            IGeometry pClipGeo = m_pMapControl.Map.ClipGeometry;
                            if (pClipGeo != null)
                            {
                                ITopologicalOperator pTopo;
                                pTopo = pClipGeo as ITopologicalOperator;
                                pGeo = pTopo.Intersect(pGeometry, esriGeometryDimension.esriGeometry2Dimension);
                            }
                            else
                            {
                                pGeo = pGeometry;
                            }

                            IFeatureLayer pLayer = null;
                            ArrayList pLay = new ArrayList();

                            // Only FBSJLIST[0] is read. The break further down ends the loop after
                            // the first FBSJXX entry whose SFXZ is true, so later selected entries
                            // are ignored.
                            for (int i = 0; i < ZenroZo.FrameWork.Global.SCSZ.FBSJLIST[0].FBSJXX.Count; i++)
                            {
                                if (ZenroZo.FrameWork.Global.SCSZ.FBSJLIST[0].FBSJXX[i].SFXZ == true)
                                {
                                    PropertyInfo[] properties = ZenroZo.FrameWork.Global.SCSZ.FBSJLIST[0].FBSJXX[i].TCLIST[0].GetType().GetProperties();
                                    foreach (PropertyInfo pro in properties)
                                    {
                                        // Each property of TCLIST[0] whose value prints as "true",
                                        // ignoring case (for example True), is taken as a layer
                                        // name and looked up in the map.
                                        if (pro.GetValue(ZenroZo.FrameWork.Global.SCSZ.FBSJLIST[0].FBSJXX[i].TCLIST[0], null).ToString().ToLower() == "true")
                                        {
                                            pLayer = LayerHelper.GetFeatureLayerFromMap(pro.Name, m_pMapControl.Map);
                                            pLay.Add(pLayer);
                                        }
                                    }
                                    properties = ZenroZo.FrameWork.Global.SCSZ.FBSJLIST[0].FBSJXX[i].LX[0].GetType().GetProperties();
                                    foreach (PropertyInfo pro in properties)
                                    {
                                        // Unlike the layer loop, only the first true property of
                                        // LX[0] is used. Its trimmed name becomes the export kind.
                                        if (pro.GetValue(ZenroZo.FrameWork.Global.SCSZ.FBSJLIST[0].FBSJXX[i].LX[0], null).ToString().ToLower() == "true")
                                        {
                                            ExportGISData pData = new ExportGISData();
                                            pData.MapControl = m_pMapControl;
                                            pData.ExportData(pLay, pGeo, pro.Name.ToString().Trim(), "自定义");
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // Any exception from the intersection, the lookup or the export is
                            // shown in a message box instead of being propagated.
                            XtraMessageBox.Show(ex.Message);
                        }
                    }
                }
            }
        }
    }
}
