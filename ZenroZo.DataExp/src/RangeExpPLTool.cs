/*
 * Lets the user draw a polygon on the map and cuts it to the map's clip geometry when one is set.
 * It then asks which layers to export in FrmLayerConfig2 and passes the layers and the area to
 * ExpPLClass.ExpDXData. The tool's checked state lives in Global.CheckButtonName, which other
 * tools share. OnCreate must supply the map control before any mouse press has an effect.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.SystemUI;

using ZenroZo.Security;
using DevExpress.XtraEditors;

using ZenroZo.FrameWork;


namespace ZenroZo.DataExp
{
    public partial class RangeExpPLTool : ESRI.ArcGIS.ADF.BaseClasses.BaseTool
    {
        private IMapControlDefault m_pMapControl;

        public RangeExpPLTool()
        {
            m_pMapControl = null;
        }

        public override void OnCreate(object hook) 
        {
            // A hook that is not an IMapControlDefault leaves the field null, and OnMouseDown then
            // does nothing.
            m_pMapControl = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "自定义范围输出标注点线表格式：在目标区域，绘制多边形，进行数据输出");
            Global.CheckButtonName = "RangeExpPLTool";
        }

        public override bool Checked
        {
            get
            {
                // The tool is checked only while the shared name set in OnClick still equals this
                // tool's name. Another tool writing its own name unchecks this one.
                if (Global.CheckButtonName == "RangeExpPLTool")
                {
                    return  true;
                }
               
                return  false;
            }
        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            if (m_pMapControl != null)
            {
                IGeometry pPolygon = null; //框选范围
                pPolygon = m_pMapControl.TrackPolygon();
                if(pPolygon != null)
                {
                    // The drawn polygon takes the map's spatial reference, so the intersection
                    // below compares like with like.
                    pPolygon.SpatialReference = m_pMapControl.Map.SpatialReference;
                    try
                    {
                        IGeometry pGeometry = null;             //最后的框选范围
                        IGeometry pClipGeometry = m_pMapControl.Map.ClipGeometry;       //底图空白区域范围
                        if(pClipGeometry != null)
                        {
                            ITopologicalOperator pTopologicalOperator = pClipGeometry as ITopologicalOperator;
                            // Only the two-dimensional overlap of the clip area and the drawn
                            // polygon is exported.
                            pGeometry = pTopologicalOperator.Intersect(pPolygon, esriGeometryDimension.esriGeometry2Dimension);
                        }
                        else
                        {
                            pGeometry = pPolygon;
                        }

                        //选择要导的图层
                        FrmLayerConfig2 f = new FrmLayerConfig2(true);
                        f.Owner = Global.SysMainFrm;
                        f.CheckVisible = false;
                        f.CheckExpFieldVisible = false;
                        f.CheckExpLaber = false;
                        f.m_pMap = m_pMapControl.Map;
                        ArrayList arrFeatures = null;
                        // Any dialog result other than OK ends the tool without exporting.
                        if (DialogResult.OK == f.ShowDialog())
                        {
                            arrFeatures = f.m_arrCheckFtrLyr;
                        }
                        else 
                        {
                            return;
                        }
                        //是否要点及要点图层
                        ExpPLClass ex = new ExpPLClass();
                        ex.ExpDXData(arrFeatures, pGeometry);
                    }
                    catch (Exception ex)
                    {
                        // Errors from clipping, the layer dialog or the export are shown in a
                        // message box rather than propagated.
                        XtraMessageBox.Show(ex.Message);
                    }
                }
            }
        }


    }
   
}
