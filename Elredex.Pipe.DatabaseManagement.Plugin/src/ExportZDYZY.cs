/*
 * Map tool that exports pipeline data inside a polygon the user draws. OnClick stores the name
 * "ExportZDYGIS" in Global.CheckButtonName, and the Checked getter reports the tool as active
 * while that shared value still matches. A left-button press sketches a polygon and intersects it
 * with the map's clip geometry when one is set. It then collects layers flagged in the first
 * chosen settings entry of ZYSJLIST. The first "true" property of that entry's LX item names the
 * export type, which goes to ExportZYHandler with the "自定义" range tag. Exceptions are shown in a
 * message box.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using DevExpress.XtraEditors;
using ZenroZo.DataExp;
using Elredex.GIS.Desktop.Utility;
using System.Collections;
using System.Reflection;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 输出标注点线表
    /// </summary>
    public partial class ExportZDYZY : BaseTool
    {
        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
            m_name = "ExportZDYZY";
        }
        public override void OnClick()
        {

            ZenroZo.FrameWork.Global.OutputMessage(this, "自定义范围输出标注点线表格式：在目标区域，绘制多边形，进行数据输出");
            // This string differs from m_name; Checked compares against the same literal, so the
            // two must change together.
            Global.CheckButtonName = "ExportZDYGIS";
        }
        /// <summary>
        /// 判断是否激活
        /// </summary>
        public override bool Checked
        {
            get
            {
                // Another tool writing its own name into CheckButtonName turns this getter false.
                if (Global.CheckButtonName == "ExportZDYGIS")
                    return true;
                else return false;
            }
        }
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            // Only button value 1, the left button, starts a sketch; other buttons do nothing.
            if (Button == 1)
            {
                if (m_pMapControl != null)
                {

                  
                        // TrackPolygon lets the user sketch interactively; a null result ends the
                        // press with no export.
                        IGeometry pGeometry = m_pMapControl.TrackPolygon();
                        if (pGeometry != null)
                        {
                            // Gives the sketch the map's spatial reference so it can be
                            // intersected with the map clip geometry.
                            pGeometry.SpatialReference = m_pMapControl.Map.SpatialReference;

                            try
                            {
                                IGeometry compositeGeometry = null;

                                IGeometry aMapClipGeometry = m_pMapControl.Map.ClipGeometry;
                                if (aMapClipGeometry != null)
                                {
                                    ITopologicalOperator ceTOP = aMapClipGeometry as ITopologicalOperator;
                                    // Keeps only the area shared by the clip shape and the sketch.
                                    // For example, a sketch half outside the clip region is cut to
                                    // its inside half.
                                    compositeGeometry = ceTOP.Intersect(pGeometry, esriGeometryDimension.esriGeometry2Dimension);
                                }
                                else
                                {
                                    compositeGeometry = pGeometry;
                                }

                                IFeatureLayer pFeatLayer = null;
                                ArrayList arrFeatLayer = new ArrayList();

                                // Walks the settings until the first entry with SFXZ set, using
                                // only that entry.
                                for (int j = 0; j < Global.SCSZ.ZYSJLIST[0].ZYSJXX.Count; j++)
                                {
                                    if (Global.SCSZ.ZYSJLIST[0].ZYSJXX[j].SFXZ)
                                    {                              
                                        PropertyInfo[] propterLYinfos = Global.SCSZ.ZYSJLIST[0].ZYSJXX[j].TCLIST[0].GetType().GetProperties();
                                        foreach (PropertyInfo propertyinfo in propterLYinfos)
                                        {
                                            // A property whose value, as lowercase text, is "true"
                                            // names a layer to look up in the map.
                                            if (propertyinfo.GetValue(Global.SCSZ.ZYSJLIST[0].ZYSJXX[j].TCLIST[0], null).ToString().ToLower() == "true")
                                            {
                                                pFeatLayer = LayerHelper.GetFeatureLayerFromMap(propertyinfo.Name, m_pMapControl.Map);
                                                arrFeatLayer.Add(pFeatLayer);
                                            }
                                        }

                                        PropertyInfo[] propterLXinfos = Global.SCSZ.ZYSJLIST[0].ZYSJXX[j].LX[0].GetType().GetProperties();
                                        foreach (PropertyInfo propertyinfo in propterLXinfos)
                                        {
                                            if (propertyinfo.GetValue(Global.SCSZ.ZYSJLIST[0].ZYSJXX[j].LX[0], null).ToString().ToLower() == "true")
                                            {
                                                // Checked only once an export type is found. With no
                                                // layers, the user is told to set them and the
                                                // method returns without exporting.
                                                if (arrFeatLayer.Count == 0)
                                                {
                                                    MessageBox.Show("请先设置要输出专业管线的图层.", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                    return;
                                                }
                                                ExportZYHandler ExpZY = new ExportZYHandler();//输出专业数据
                                                ExpZY.ExportData(arrFeatLayer, compositeGeometry, propertyinfo.Name.ToString().Trim(),"自定义");
                                                // At most one export type is used per sketch.
                                                break;
                                            }
                                        }

                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any failure in clipping, layer lookup or export is shown to the
                                // user and not rethrown.
                                XtraMessageBox.Show(ex.Message);
                            }

                        }
                }

            }
        }

    }
}
