/*
 * A map tool that exports layers chosen in the BZDXB settings from inside a polygon the user
 * draws. Clicking the tool posts a prompt and stores "RangeExpPLTool" in Global.CheckButtonName.
 * Each left-button press on the map then tracks a polygon and narrows it to the map's clip
 * geometry when one is set. It gathers the layers flagged in the first selected settings entry,
 * passes layers and area to ExpPLClass.ExpDXData, and then shows a maintenance dialog.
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
using ZenroZo.DataExp;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// Summary description for ExportZDYDXB.
    /// </summary>
    public partial class ExportZDYDXB:ESRI.ArcGIS.ADF.BaseClasses.BaseTool
    {
        /// <summary>
        /// Occurs when this command is created
        /// </summary>
        /// <param name="hook">Instance of the application</param>
        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                // A hook that is not a map control leaves the field null, and mouse presses are
                // then ignored.
                m_pMapControl = hook as IMapControlDefault;
            }
            m_name = "ExportZDYDXB";


        }
        /// <summary>
        /// Occurs when this command is clicked
        /// </summary>
        public override void OnClick()
        {
            Global.OutputMessage(this,"自定义范围输出标注点线表格式：在目标区域，绘制多边形，进行数据输出");
            // The stored name is "RangeExpPLTool", not this tool's m_name, and Checked does not
            // read it.
            Global.CheckButtonName = "RangeExpPLTool";
        }
        public override bool Checked
        {
            get
            {
                // Always false, so the button never appears pressed, even while the tool is
                // active.
                return false;
            }
        }
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            // Only the left button (value 1) starts a drawing; other buttons are ignored.
            if (Button == 1)
            {
                if (m_pMapControl != null)
                {
                    IGeometry geometry1 = m_pMapControl.TrackPolygon();
                    // A null result from TrackPolygon exits without exporting or showing the
                    // dialog.
                    if (geometry1 != null)
                    {
                        // The drawn polygon gets the map's spatial reference so that the
                        // intersection and the export treat it in the map's coordinates.
                        geometry1.SpatialReference = m_pMapControl.Map.SpatialReference;
                        try
                        {
                            IGeometry geometry = null;
                            IGeometry geometryCurrent = m_pMapControl.Map.ClipGeometry;
                            ITopologicalOperator topoSpatial;
                            // When the map has a clip geometry, only the 2D overlap is used. A
                            // polygon drawn half outside the clip area exports only the half
                            // inside it. Without a clip geometry, the drawn polygon is used as it
                            // is.
                            if (geometryCurrent != null)
                            {
                                topoSpatial = geometryCurrent as ITopologicalOperator;
                                geometry = topoSpatial.Intersect(geometry1, esriGeometryDimension.esriGeometry2Dimension);
                            }
                            else
                            {
                                geometry = geometry1;
                            }
                            IFeatureLayer iFeatureLayer = null;
                            ArrayList arr = new ArrayList();
                            // Only BZDXBLIST[0] is read, and the break stops after its first
                            // selected entry. Each property of that entry's first TCLIST item
                            // whose value reads "true" in lowercase names a layer to add.
                            for (int i = 0; i < Global.SCSZ.BZDXBLIST[0].BZDXBXX.Count;i++)
                            {
                                if(Global.SCSZ.BZDXBLIST[0].BZDXBXX[i].SFXZ)
                                {
                                    PropertyInfo[] p=Global.SCSZ.BZDXBLIST[0].BZDXBXX[i].TCLIST[0].GetType().GetProperties();
                                    foreach (PropertyInfo pro in p)
                                    {
                                        if (pro.GetValue(Global.SCSZ.BZDXBLIST[0].BZDXBXX[i].TCLIST[0], null).ToString().ToLower() == "true")
                                        {
                                            iFeatureLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(pro.Name, m_pMapControl.Map);
                                            arr.Add(iFeatureLayer);
                                        }
                                    }
                                    break;
                                }
                            }

                            ExpPLClass o_ExpPLClass = new ExpPLClass();
                            // Receives the layer list, which may be empty, and the area worked out
                            // above.
                            o_ExpPLClass.ExpDXData(arr, geometry);

                            Elredex.Pipe.BusinessModules.frmInfoMaintenance fInfo = new Elredex.Pipe.BusinessModules.frmInfoMaintenance();
                            fInfo.ShowDialog();
                            // Runs after the modal dialog closes.
                            Global.leng = 0;
                        }
                        catch (Exception ex)
                        {
                            // Failures in the intersection, the settings lookup or the export are
                            // reported here and not passed on.
                            DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
                        }
                    }
                }
            }
        }

        public ExportZDYDXB()
        {
            // Null until OnCreate stores a map control.
            m_pMapControl = null;
        }

    }
}
