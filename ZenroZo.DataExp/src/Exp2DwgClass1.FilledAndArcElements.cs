/*
 * Draws ArcGIS geometry into the AutoCAD document in m_tAcadDoc. Do_ER turns each part of a filled
 * polygon element into a closed lightweight polyline with arc bulges, Do_EE turns an elliptic arc
 * into an ellipse, and Do_EC turns a circular arc into a circle or an arc. Each method adds
 * entities to model space and sets their true colour. In Do_ER the colour comes from the element's
 * fill symbol, and in the other two it comes from the caller. The methods share only the AutoCAD
 * document, which must be set before any call.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;

using ZenroZo.Utility;
using ZenroZo.FrameWork;
using ComStructEnumLib;

namespace ZenroZo.DataExp
{
    partial class Exp2DwgClass1:ExpFather
    {
        private double PAI = 3.14159;
        private string databaseid = null;
        private ISelection pFeatureSelection = null;

        public Exp2DwgClass1()
        {

        }

        #region 转新图
        /// <summary>
        /// Reads the fill colour, then writes one closed polyline per part of the element's
        /// geometry, setting a bulge on every circular-arc segment so that curved edges are kept.
        /// Any exception is caught and ignored, so parts already added stay in the drawing.
        /// </summary>
        private void Do_ER(IElement pElement)
        {
            try
            {
                //实心面
                IFillShapeElement pFillShapeElement = pElement as IFillShapeElement;
                IRgbColor pOutlineColor = pFillShapeElement.Symbol.Color as IRgbColor;
                // A colour of exactly 0,0,0 counts as no colour and is replaced by 255,255,255.
                // Any other RGB value is kept as it is.
                bool hasColor = !(pOutlineColor.Red == 0 && pOutlineColor.Green == 0 && pOutlineColor.Blue == 0);
                if (!hasColor)
                {
                    pOutlineColor.Red = 255;
                    pOutlineColor.Green = 255;
                    pOutlineColor.Blue = 255;
                }
                ISegmentCollection pSegmentCollection;
                IGeometryCollection pGeometryCollection = new PolygonClass() as IGeometryCollection;
                AcadLWPolyline pHatching = null;
                AcadLWPolyline[] pLWPolylines = new AcadLWPolyline[1];
                Hashtable pHashtable = new Hashtable(); //弯曲面


                pGeometryCollection = pElement.Geometry as IGeometryCollection;
                // An element geometry with no parts is left undrawn.
                if (pGeometryCollection.GeometryCount == 0)
                    return;
                // Each part of the geometry becomes its own polyline with the same colour; parts
                // are not joined into one entity.
                for (int i = 0; i < pGeometryCollection.GeometryCount; i++)
                {
                    //ER部分边框
                    pSegmentCollection = pGeometryCollection.get_Geometry(i) as ISegmentCollection;
                    // Each vertex takes two slots, X then Y, holding each segment's start point in
                    // order. Example: a ring of 4 segments gives 4*2 = 8 doubles, which is 4 vertices.
                    double[] dArray = new double[pSegmentCollection.SegmentCount * 2];
                    for (int j = 0; j < pSegmentCollection.SegmentCount; j++)
                    {
                        // Segment j starts at vertex j.
                        dArray[j * 2] = pSegmentCollection.get_Segment(j).FromPoint.X;
                        dArray[j * 2 + 1] = pSegmentCollection.get_Segment(j).FromPoint.Y;
                    }
                    pHatching = m_tAcadDoc.ModelSpace.AddLightWeightPolyline(dArray); //画封闭边框
                    AcadAcCmColor pColor = pHatching.TrueColor;
                    //根据要素符号指定颜色
                    pColor.SetRGB(pOutlineColor.Red, pOutlineColor.Green, pOutlineColor.Blue);
                    pHatching.TrueColor = pColor;

                    // The table is cleared for each part, because segment indices restart at 0 and
                    // Hashtable.Add would throw on a repeated key.
                    pHashtable.Clear();
                    for (int j = 0; j < pSegmentCollection.SegmentCount; j++)
                    {
                        ISegment pSegment = pSegmentCollection.get_Segment(j);
                        // Only circular arcs get a bulge. Straight segments keep the polyline's
                        // default of no bulge.
                        if (pSegment.GeometryType == esriGeometryType.esriGeometryCircularArc)
                        {
                            double ang = GetBulge(pSegment);
                            pHashtable.Add(j, ang);
                        }
                    }
                    // Bulges are applied only after the polyline exists, with one SetBulge per arc
                    // followed by Update.
                    IDictionaryEnumerator renum = pHashtable.GetEnumerator();
                    while (renum.MoveNext())
                    {
                        DictionaryEntry ent = (DictionaryEntry)renum.Current;
                        // The key is the segment index j, passed to SetBulge unchanged, with the
                        // bulge from GetBulge.
                        pHatching.SetBulge(Convert.ToInt32(ent.Key), Convert.ToDouble(ent.Value));
                        pHatching.Update();
                    }

                    pHatching.Linetype = "continuous"; //加线型
                    // Closing adds the edge from the last vertex back to the first, which is why
                    // the array holds only start points.
                    pHatching.Closed = true;
                    pLWPolylines[0] = pHatching;
                }
            }
            catch
            {
            }

        }

        //导出杂或园
        private void Do_EE(IEllipticArc pEllipticArc, IRgbColor pRgbColor)
        {
            // GetAxes fills the major and minor radii and their ratio through these refs.
            double dRadius1 = 0;
            double dRadius2 = 0;
            double dRatio = 0;
            pEllipticArc.GetAxes(ref dRadius1, ref dRadius2, ref dRatio);

            AcadEllipse pCurve = null;
            AcadEllipse[] pCurves = new AcadEllipse[1];
            double[] LastPoint = new double[] { pEllipticArc.CenterPoint.X, pEllipticArc.CenterPoint.Y, 0 };
            // The major axis as a vector from the centre, turned by the arc's rotation.
            double[] ellipseSize = new double[] { dRadius1 * Math.Cos(pEllipticArc.Rotation), dRadius1 * Math.Sin(pEllipticArc.Rotation), 0 };
            // The ellipse is centred on the arc centre at Z = 0, its minor axis given by the ratio.
            pCurve = m_tAcadDoc.ModelSpace.AddEllipse(LastPoint, ellipseSize, dRatio);
            // The colour object read from TrueColor is changed and then assigned back, so the
            // ellipse takes the caller's RGB.
            AcadAcCmColor pColor = pCurve.TrueColor;
            pColor.SetRGB(pRgbColor.Red, pRgbColor.Green, pRgbColor.Blue);
            pCurve.TrueColor = pColor;
            pCurves[0] = pCurve;
        }
        //导出园
        private void Do_EC(ICircularArc pCircularArc, IRgbColor pRgbColor)
        {
            double[] LastPoint = new double[] { pCircularArc.CenterPoint.X, pCircularArc.CenterPoint.Y, 0 };
            AcadCircle pCircle = null;
            AcadArc pArc = null;

            // A central angle whose absolute value lies within 0.001 of 6.283184 draws a full
            // circle, whatever its direction. Example: -6.2834 gives |6.2834 - 6.283184| =
            // 0.000216, so a circle is drawn; 3.1416 gives an arc.
            if (Math.Abs(Math.Abs(pCircularArc.CentralAngle) - 6.283184) < 0.001)
            {
                LastPoint = new double[] { pCircularArc.CenterPoint.X, pCircularArc.CenterPoint.Y, 0 };
                pCircle = m_tAcadDoc.ModelSpace.AddCircle(LastPoint, pCircularArc.Radius);
                AcadAcCmColor pColor = pCircle.TrueColor;
                pColor.SetRGB(pRgbColor.Red, pRgbColor.Green, pRgbColor.Blue);
                pCircle.TrueColor = pColor;
                AcadCircle[] pCircles = new AcadCircle[1];
                pCircles[0] = pCircle;
            }
            else
            {
                LastPoint = new double[] { pCircularArc.CenterPoint.X, pCircularArc.CenterPoint.Y, 0 };
                double dRadius = pCircularArc.Radius;
                // The arc is drawn counterclockwise in radians, so a clockwise source arc is drawn
                // from ToAngle to FromAngle.
                double dStartAngle = pCircularArc.IsCounterClockwise ? pCircularArc.FromAngle : pCircularArc.ToAngle;
                double dEndAngle = pCircularArc.IsCounterClockwise ? pCircularArc.ToAngle : pCircularArc.FromAngle;
                pArc = m_tAcadDoc.ModelSpace.AddArc(LastPoint, dRadius, dStartAngle, dEndAngle);
                // Both branches colour the new entity the same way, by changing the TrueColor
                // object and assigning it back.
                AcadAcCmColor pColor = pArc.TrueColor;
                pColor.SetRGB(pRgbColor.Red, pRgbColor.Green, pRgbColor.Blue);
                pArc.TrueColor = pColor;
                AcadArc[] pCircles = new AcadArc[1];
                pCircles[0] = pArc;
            }

        }

        #endregion
    }
}
