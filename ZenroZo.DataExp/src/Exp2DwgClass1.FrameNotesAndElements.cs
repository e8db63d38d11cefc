/*
 * Writes map-frame annotations and exported graphic elements into the model space of the AutoCAD
 * document held in m_tAcadDoc. Three helpers place fixed text around a frame given by its
 * lower-left and upper-right corners. In these helpers the text height, and most offsets, are
 * multiplied by scale. ExpElement walks the map control's graphics container and uses IsOut to
 * keep only elements that touch the output region. It sends group members to ExpGroupElement and
 * loose line elements to Do_EL. Text becomes AutoCAD text in Do_EA, lines become lightweight
 * polylines in Do_EL, and every entity lands on whichever layer is active, which ExpGroupElement
 * switches.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using ZenroZo.FrameWork;



namespace ZenroZo.DataExp
{
    partial class Exp2DwgClass1: ExpFather
    {

        #region 图框加框内注记信息
       
        /// <summary>
        /// Stacks ten single characters in a column to the left of the frame, each centred on its
        /// point with height 1.6 × scale. X is LeftDownPoint.X − 8 × scale, while the Y offsets run
        /// from +19 down to +1 in steps of 2 and are not multiplied by scale. With scale 2 the
        /// column sits 16 units left of the corner, the text is 3.2 high and the rows are 2 apart.
        /// RightUpPoint is not read.
        /// </summary>
        private void AddUnitName(IPoint LeftDownPoint, IPoint RightUpPoint,double scale)
        {
            AcadText pAcadText = null;
            // One coordinate array serves every row; only its Y element changes before each
            // AddText, and Z stays 0.
            double[] txtPoint = new double[3];
            txtPoint[0] = LeftDownPoint.X - 8 * scale;
            txtPoint[1] = LeftDownPoint.Y + 19;

            pAcadText = m_tAcadDoc.ModelSpace.AddText("示", txtPoint, 1.6 * scale);
            pAcadText.ScaleFactor = 1;
            // With a non-left alignment AutoCAD positions text by TextAlignmentPoint, so that
            // point is set to the same coordinates after Alignment.
            pAcadText.Alignment = AcAlignment.acAlignmentMiddleCenter;
            pAcadText.TextAlignmentPoint = txtPoint;
            pAcadText.StyleName = "Standard";

           
            AcadText pAcadText2 = null;
            txtPoint[1] = LeftDownPoint.Y + 17;
            pAcadText2 = m_tAcadDoc.ModelSpace.AddText("例", txtPoint, 1.6 * scale);
            pAcadText2.ScaleFactor = 1;
            pAcadText2.Alignment = AcAlignment.acAlignmentMiddleCenter;
            pAcadText2.TextAlignmentPoint = txtPoint;
            pAcadText2.StyleName = "Standard";

            AcadText pAcadText3 = null;
            txtPoint[1] = LeftDownPoint.Y + 15;
            pAcadText3 = m_tAcadDoc.ModelSpace.AddText("地", txtPoint, 1.6 * scale);
            pAcadText3.ScaleFactor = 1;
            pAcadText3.Alignment = AcAlignment.acAlignmentMiddleCenter;
            pAcadText3.TextAlignmentPoint = txtPoint;
            pAcadText3.StyleName = "Standard";

            AcadText pAcadText4 = null;
            txtPoint[1] = LeftDownPoint.Y + 13;
            pAcadText4 = m_tAcadDoc.ModelSpace.AddText("理", txtPoint, 1.6 * scale);
            pAcadText4.ScaleFactor = 1;
            pAcadText4.Alignment = AcAlignment.acAlignmentMiddleCenter;
            pAcadText4.TextAlignmentPoint = txtPoint;
            pAcadText4.StyleName = "Standard";

            AcadText pAcadText5 = null;
            txtPoint[1] = LeftDownPoint.Y + 11;
            pAcadText5 = m_tAcadDoc.ModelSpace.AddText("信", txtPoint, 1.6*scale);
            pAcadText5.ScaleFactor = 1;
            pAcadText5.Alignment = AcAlignment.acAlignmentMiddleCenter;
            pAcadText5.TextAlignmentPoint = txtPoint;
            pAcadText5.StyleName = "Standard";

            AcadText pAcadText6 = null;
            txtPoint[1] = LeftDownPoint.Y + 9;
            pAcadText6 = m_tAcadDoc.ModelSpace.AddText("息", txtPoint, 1.6*scale);
            pAcadText6.ScaleFactor = 1;
            pAcadText6.Alignment = AcAlignment.acAlignmentMiddleCenter;
            pAcadText6.TextAlignmentPoint = txtPoint;
            pAcadText6.StyleName = "Standard";

            AcadText pAcadText7 = null;
            txtPoint[1] = LeftDownPoint.Y + 7;
            pAcadText7 = m_tAcadDoc.ModelSpace.AddText("数", txtPoint, 1.6*scale);
            pAcadText7.ScaleFactor = 1;
            pAcadText7.Alignment = AcAlignment.acAlignmentMiddleCenter;
            pAcadText7.TextAlignmentPoint = txtPoint;
            pAcadText7.StyleName = "Standard";

            AcadText pAcadText8 = null;
            txtPoint[1] = LeftDownPoint.Y + 5;
            pAcadText8 = m_tAcadDoc.ModelSpace.AddText("据", txtPoint,1.6*scale);
            pAcadText8.ScaleFactor = 1;
            pAcadText8.Alignment = AcAlignment.acAlignmentMiddleCenter;
            pAcadText8.TextAlignmentPoint = txtPoint;
            pAcadText8.StyleName = "Standard";

            AcadText pAcadText9 = null;
            txtPoint[1] = LeftDownPoint.Y + 3;
            pAcadText9 = m_tAcadDoc.ModelSpace.AddText("中", txtPoint, 1.6*scale);
            pAcadText9.ScaleFactor = 1;
            pAcadText9.Alignment = AcAlignment.acAlignmentMiddleCenter;
            pAcadText9.TextAlignmentPoint = txtPoint;
            pAcadText9.StyleName = "Standard";

            AcadText pAcadText10 = null;
            txtPoint[1] = LeftDownPoint.Y + 1;
            pAcadText10 = m_tAcadDoc.ModelSpace.AddText("心", txtPoint,1.6*scale);
            pAcadText10.ScaleFactor = 1;
            pAcadText10.Alignment = AcAlignment.acAlignmentMiddleCenter;
            pAcadText10.TextAlignmentPoint = txtPoint;
            pAcadText10.StyleName = "Standard";



           
          
         
        }


        /// <summary>
        /// Places one line of text above the frame, with its bottom-right corner at
        /// (RightUpPoint.X, RightUpPoint.Y + 8 × scale), so it ends flush with the frame's right
        /// edge. With scale 1 the text is 1.2 high and starts 8 units above the frame.
        /// </summary>
        private void AddMimi(IPoint LeftDownPoint, IPoint RightUpPoint, double scale)
        {
            AcadText pAcadText = null;
            double[] txtPoint = new double[3];
            txtPoint[0] = RightUpPoint.X;
            txtPoint[1] = RightUpPoint.Y + 8 * scale;

            pAcadText = m_tAcadDoc.ModelSpace.AddText("内部资料", txtPoint, 1.2*scale);
            // ScaleFactor is the AutoCAD width factor; 1.5 stretches the characters horizontally
            // relative to their height.
            pAcadText.ScaleFactor = 1.5;
            pAcadText.Alignment = AcAlignment.acAlignmentBottomRight;
            pAcadText.TextAlignmentPoint = txtPoint;
            pAcadText.StyleName = "Standard";
        }

        /// <summary>
        /// Writes two blocks of bottom-left-aligned text below the frame, with height 1.2 × scale
        /// and rows 2 × scale apart. The left block starts at LeftDownPoint.X with five rows from Y
        /// − 9 × scale down to Y − 17 × scale. The right block starts 16 × scale left of
        /// RightUpPoint.X with three rows at Y − 9, − 11 and − 13 times scale. With scale 1 and the
        /// frame bottom at 0, the first row of each block sits at Y = −9.
        /// </summary>
        private void AddLeftDownInfo(IPoint LeftDownPoint, IPoint RightUpPoint, double scale)
        {
            AcadText pAcadText = null;
            double[] txtPoint = new double[3];
            txtPoint[0] = LeftDownPoint.X;
            txtPoint[1] = LeftDownPoint.Y - 9*scale;

            pAcadText = m_tAcadDoc.ModelSpace.AddText("城市坐标系。", txtPoint, 1.2*scale);
            pAcadText.ScaleFactor = 1;
            pAcadText.Alignment = AcAlignment.acAlignmentBottomLeft;
            pAcadText.TextAlignmentPoint = txtPoint;
            pAcadText.StyleName = "Standard";


            AcadText pAcadText1 = null;
            txtPoint[1] = LeftDownPoint.Y - 11 * scale;
            pAcadText1 = m_tAcadDoc.ModelSpace.AddText("1985国家高程基准，等高距为0.5米", txtPoint, 1.2*scale);
            pAcadText1.ScaleFactor = 1;
            pAcadText1.Alignment = AcAlignment.acAlignmentBottomLeft;
            pAcadText1.TextAlignmentPoint = txtPoint;
            pAcadText1.StyleName = "Standard";

            AcadText pAcadText2 = null;
            txtPoint[1] = LeftDownPoint.Y - 13 * scale;
            pAcadText2 = m_tAcadDoc.ModelSpace.AddText("GB/T20257.1—2007国家基本比例尺图式 第一部分：", txtPoint, 1.2*scale);
            pAcadText2.ScaleFactor = 1;
            pAcadText2.Alignment = AcAlignment.acAlignmentBottomLeft;
            pAcadText2.TextAlignmentPoint = txtPoint;
            pAcadText2.StyleName = "Standard";

            AcadText pAcadText3 = null;
            txtPoint[1] = LeftDownPoint.Y - 15 * scale;
            pAcadText3 = m_tAcadDoc.ModelSpace.AddText("1:500 1:1000 1:2000地形图图式", txtPoint, 1.2*scale);
            pAcadText3.ScaleFactor = 1;
            pAcadText3.Alignment = AcAlignment.acAlignmentBottomLeft;
            pAcadText3.TextAlignmentPoint = txtPoint;
            pAcadText3.StyleName = "Standard";

            AcadText pAcadText4 = null;
            txtPoint[1] = LeftDownPoint.Y - 17 * scale;
            pAcadText4 = m_tAcadDoc.ModelSpace.AddText("1996年航空摄影，2000年航测法成图，2004年4月全野外修测。", txtPoint, 1.2*scale);
            pAcadText4.ScaleFactor = 1;
            pAcadText4.Alignment = AcAlignment.acAlignmentBottomLeft;
            pAcadText4.TextAlignmentPoint = txtPoint;
            pAcadText4.StyleName = "Standard";

            AcadText pAcadText5 = null;
            // The array is shared, so changing X here moves every later row into the right-hand
            // block, and Y is reset to the top row.
            txtPoint[0] = RightUpPoint.X - 16 * scale;
            txtPoint[1] = LeftDownPoint.Y - 9 * scale;
            pAcadText5 = m_tAcadDoc.ModelSpace.AddText("测量员：", txtPoint,1.2*scale);
            pAcadText5.ScaleFactor = 1;
            pAcadText5.Alignment = AcAlignment.acAlignmentBottomLeft;
            pAcadText5.TextAlignmentPoint = txtPoint;
            pAcadText5.StyleName = "Standard";

            AcadText pAcadText6 = null;
            txtPoint[1] = LeftDownPoint.Y - 11 * scale;
            pAcadText6 = m_tAcadDoc.ModelSpace.AddText("绘图员：", txtPoint, 1.2*scale);
            pAcadText6.ScaleFactor = 1;
            pAcadText6.Alignment = AcAlignment.acAlignmentBottomLeft;
            pAcadText6.TextAlignmentPoint = txtPoint;
            pAcadText6.StyleName = "Standard";

            AcadText pAcadText7 = null;
            txtPoint[1] = LeftDownPoint.Y - 13 * scale;
            pAcadText7 = m_tAcadDoc.ModelSpace.AddText("检查员：", txtPoint, 1.2*scale);
            pAcadText7.ScaleFactor = 1;
            pAcadText7.Alignment = AcAlignment.acAlignmentBottomLeft;
            pAcadText7.TextAlignmentPoint = txtPoint;
            pAcadText7.StyleName = "Standard";
        }

        #endregion


        #region Element导出
        /// <summary>
        /// Element导出
        /// </summary>
        /// <param name="OutputRegion">导出元素作用时的比较参照区域</param>
        private void ExpElement(IGeometry OutputRegion)
        {
           
            // Only the active view's graphics container is read here; features of map layers are
            // not exported by this method.
            IGraphicsContainer pGraphicsContainer =Global.MapControl.ActiveView.GraphicsContainer;
           
            // Reset moves the enumerator back to the first element, so the loop covers the whole
            // container even after an earlier traversal.
            pGraphicsContainer.Reset();
            IElement pElement = pGraphicsContainer.Next();
            while (pElement != null)
            {
                
                IElementProperties pElementProp = pElement as IElementProperties;
                // A group is passed on whole and filtered member by member inside ExpGroupElement,
                // so the group's own geometry is not tested against the region.
                if ((pElement as IGroupElement) != null)
                {
                    ExpGroupElement((pElement as IGroupElement), OutputRegion);
                }
                else
                {
                    // Outside groups, only line elements touching the region are exported; loose
                    // text and fill elements are skipped. These lines go to whatever AutoCAD layer
                    // is active at the time, which may be the layer set by an earlier
                    // ExpGroupElement call.
                    if (pElement is ILineElement && IsOut(pElement.Geometry, OutputRegion))
                        Do_EL(pElement);
                }

                pElement = pGraphicsContainer.Next();
            }
        }
        #endregion 

        #region IsOut(featureshape与OutputRegion相交时返回true)
        /// <summary>
        /// Returns true when featureshape and OutputRegion share any point, which includes touching
        /// boundaries or one lying inside the other, by negating the polygon's Disjoint test.
        /// OutputRegion must be a polygon. Its spatial reference is overwritten with that of
        /// featureshape before the test, so the caller's region object is changed.
        /// </summary>
        private bool IsOut(IGeometry featureshape, IGeometry OutputRegion)
        {
            IPolygon pPolygon = OutputRegion as IPolygon;
            pPolygon.SpatialReference = featureshape.SpatialReference;
            IRelationalOperator pR = (IRelationalOperator)pPolygon;
            if (pR.Disjoint(featureshape))
            {
                return false;
            }
            else {
                return true;
            }
        }
        #endregion 

       

        #region 组元素导出

        /// <summary>
        /// Exports the members of one group element onto a fixed layer and dispatches each member
        /// that touches the region by type: text goes to Do_EA, lines to Do_EL and fill shapes to
        /// Do_ER. A member matching none of these types is skipped. After the members are drawn it
        /// sends command-line input and regenerates the drawing, so this finishing work repeats
        /// once for each group.
        /// </summary>
        private void ExpGroupElement(IGroupElement pGroupElement, IGeometry OutputRegion)
        {
            IElement pElement;
            AcadLayer  pAcadLayer = m_tAcadDoc.Layers.Add("断面");
            // The layer is made active before any entity is added so that the entities created by
            // the Do_ methods land on it, and it stays active after this method returns.
            m_tAcadDoc.ActiveLayer=pAcadLayer;
            pAcadLayer.color = Autodesk.AutoCAD.Interop.Common.AcColor.acWhite;

           
            for (int i = 0; i < pGroupElement.ElementCount; i++)
            {
                
                pElement = pGroupElement.get_Element(i);
                if (IsOut(pElement.Geometry, OutputRegion)){
                    if (pElement is ITextElement)
                    {
                        Do_EA(pElement);
                    }
                    else if (pElement is ILineElement)
                    {
                        Do_EL(pElement);
                    }
                    
                    else if (pElement is IFillShapeElement)
                    {
                        Do_ER(pElement);
                    }
                }
                   

            }
            // Character 13 is a carriage return and 10 a line feed; SendCommand takes text as if
            // typed, so the return ends each command or answer.
            char cReturn = (char)(13);
            char cChange = (char)(10);
            string strReturn = cReturn.ToString() + cChange.ToString();

            m_tAcadDoc.SendCommand("re" + cReturn);
            m_tAcadDoc.SendCommand(strReturn);
            // Sending zoom and then e requests zoom extents, so the view fits all entities drawn
            // so far; Regen then redraws every viewport.
            m_tAcadDoc.SendCommand("zoom" + cReturn + "e" + cReturn);
            m_tAcadDoc.Regen(Autodesk.AutoCAD.Interop.Common.AcRegenType.acAllViewports);
        }
        #endregion

        #region 注记

        /// <summary>
        /// Converts one text element into an AutoCAD text entity at the element's anchor point,
        /// copying its string, colour and horizontal alignment. The height is the symbol size
        /// divided by 8, so a size of 16 gives height 2. Rotation is always 0 because dAngle keeps
        /// its initial value.
        /// </summary>
        private void Do_EA(IElement pElement)
        {
            ITextElement pTextElement = pElement as ITextElement;
            IPoint pPoint = pElement.Geometry as IPoint;
            double[] pArray = new double[3];
            string strname = "";
            double dsize = 0;
            string rgbColor = "";
            double dAngle = 0;
            Autodesk.AutoCAD.Interop.Common.AcadText acadText = null;
            AcadText[] pAcadText = new AcadText[1];
            RgbColor color = new RgbColorClass();
            strname = pTextElement.Symbol.Text;
            dsize = pTextElement.Symbol.Size/8;
             // When the geometry is not a point, it is taken as a polyline and its start point
             // becomes the anchor.
             if (pPoint == null)
                {
                    IPolyline pPolyline = pElement.Geometry as IPolyline;
                    pArray[0] = pPolyline.FromPoint.X;
                    pArray[1] = pPolyline.FromPoint.Y;
                }
                else { 
                    pArray[0]=pPoint.X;
                    pArray[1] = pPoint.Y;
                }
                IFormattedTextSymbol pTextSymbol = pTextElement.Symbol as IFormattedTextSymbol;
                color = pTextElement.Symbol.Color as RgbColor;
                // Pure black (0,0,0) is turned into white before the colour is copied; every other
                // colour passes through unchanged.
                if (color.Red == 0 && color.Blue == 0 && color.Green == 0)
                {
                    color.Green = 255;
                    color.Blue = 255;
                    color.Red = 255;
                }
                acadText = m_tAcadDoc.ModelSpace.AddText(strname, pArray, dsize);
                // The entity's colour object is read, given the RGB values and assigned back to
                // the entity.
                Autodesk.AutoCAD.Interop.Common.AcadAcCmColor TextAcadColor = acadText.TrueColor;
                TextAcadColor.SetRGB(color.Red, color.Green, color.Blue);
                acadText.TrueColor = TextAcadColor;
                acadText.Rotation = dAngle;

                // Only left, centre and right are mapped, each to a bottom-row AutoCAD alignment;
                // any other horizontal alignment keeps the alignment AddText gave.
                if (pTextSymbol.HorizontalAlignment == esriTextHorizontalAlignment.esriTHALeft)
                {
                    acadText.Alignment = AcAlignment.acAlignmentBottomLeft;
                }
                else if (pTextSymbol.HorizontalAlignment == esriTextHorizontalAlignment.esriTHACenter)
                {
                    acadText.Alignment = AcAlignment.acAlignmentBottomCenter;
                }
                else if (pTextSymbol.HorizontalAlignment == esriTextHorizontalAlignment.esriTHARight)
                {
                    acadText.Alignment = AcAlignment.acAlignmentBottomRight; ;
                }
                // This is set after Alignment so that centre- and right-aligned text is placed at
                // the anchor point.
                acadText.TextAlignmentPoint = pArray;
                acadText.StyleName = "Standard";
                pAcadText[0] = acadText;
            


        }

        #endregion



        #region 线
        /// <summary>
        /// Converts one line element into AutoCAD geometry in its symbol's colour, again turning
        /// pure black into white. Any exception raised inside is caught and ignored, so an element
        /// that cannot be converted is skipped without a message.
        /// </summary>
        private void Do_EL(IElement pElement)
        {
            try{
              
                ILineElement pLineElement = pElement as ILineElement;
                RgbColor acadColor = pLineElement.Symbol.Color as RgbColor;
                if(acadColor.Red==0&&acadColor.Green==0&&acadColor.Blue==0)
                {
                    acadColor.Green = 255;
                    acadColor.Blue = 255;
                    acadColor.Red = 255;
                
                }
                
                IPolyline pPolyline = pElement.Geometry as IPolyline;
                ISegmentCollection pSegmentcollection = new PolylineClass();
                pSegmentcollection = pPolyline as ISegmentCollection;
                // A polyline made of a single arc segment goes to Do_EE or Do_EC; any other
                // polyline is drawn vertex by vertex.
                ISegment pSegment = pSegmentcollection.get_Segment(0);

                IEllipticArc pellipticArc = pSegment as IEllipticArc;
                ICircularArc pCircularArc = pSegment as ICircularArc;
                // The elliptic-arc test comes first, so a segment that answers to both interfaces
                // goes to Do_EE.
                if (pellipticArc != null && pSegmentcollection.SegmentCount == 1)
                {
                    this.Do_EE(pellipticArc, acadColor);
                }
                else if (pCircularArc != null && pSegmentcollection.SegmentCount == 1)
                {
                    this.Do_EC(pCircularArc, acadColor);
                }
                else
                {
                    IGeometryCollection pGeometrycollection = pPolyline as IGeometryCollection;
                    // Each part of a multipart polyline becomes its own AutoCAD polyline, so
                    // separate parts are not joined by an extra edge.
                    for (int i = 0; i < pGeometrycollection.GeometryCount; i++)
                    {
                        Hashtable pHashtable = new Hashtable();
                        Autodesk.AutoCAD.Interop.Common.AcadLWPolyline pAcadLineEsceap = null;
                        Autodesk.AutoCAD.Interop.Common.AcadLWPolyline[] pAcadLWPolyline = new Autodesk.AutoCAD.Interop.Common.AcadLWPolyline[1];
                        ISegmentCollection pSegmentcollection2 = new PolylineClass();
                        pSegmentcollection2 = pGeometrycollection.get_Geometry(i) as ISegmentCollection;
                        // A part with n segments has n + 1 vertices, so the array holds 2n + 2
                        // values: each segment's start X,Y, followed by the last segment's end.
                        // For 3 segments that is 8 values, and the last two come from segment 2's
                        // ToPoint.
                        double[] pCoordinatearray = new double[pSegmentcollection2.SegmentCount * 2 + 2];
                        for (int j = 0; j < pSegmentcollection2.SegmentCount; j++)
                        {
                            pCoordinatearray[j * 2] = pSegmentcollection2.get_Segment(j).FromPoint.X;
                            pCoordinatearray[j * 2 + 1] = pSegmentcollection2.get_Segment(j).FromPoint.Y;
                        }
                        pCoordinatearray[pSegmentcollection2.SegmentCount * 2] = pSegmentcollection2.get_Segment(pSegmentcollection2.SegmentCount - 1).ToPoint.X;
                        pCoordinatearray[pSegmentcollection2.SegmentCount * 2 + 1] = pSegmentcollection2.get_Segment(pSegmentcollection2.SegmentCount - 1).ToPoint.Y;
                        // AddLightWeightPolyline reads the flat array as consecutive X,Y pairs.
                        pAcadLineEsceap = m_tAcadDoc.ModelSpace.AddLightWeightPolyline(pCoordinatearray);
                        AcadAcCmColor PlineAcadColor = pAcadLineEsceap.TrueColor;
                        PlineAcadColor.SetRGB(acadColor.Red, acadColor.Green, acadColor.Blue);
                        pAcadLineEsceap.TrueColor = PlineAcadColor;

                        for (int k = 0; k < pSegmentcollection2.SegmentCount; k++)
                        {

                            ISegment p2Segment = pSegmentcollection2.get_Segment(k);
                            // The start and end widths of every segment are set to 0, giving a
                            // thin line whatever the default width.
                            pAcadLineEsceap.SetWidth(k, 0d, 0d);
                            if (p2Segment.GeometryType == esriGeometryType.esriGeometryCircularArc)
                            {
                                // Segment k begins at vertex k, so the segment index is also the
                                // vertex index whose bulge shapes that arc.
                                double dBluge = GetBulge(p2Segment);
                                pHashtable.Add(k, dBluge);
                            }

                        }

                        foreach (DictionaryEntry de in pHashtable)
                        {
                            // The value from GetBulge is set as it stands. Bulges are applied only
                            // after every vertex exists, so each index is valid.
                            pAcadLineEsceap.SetBulge(Convert.ToInt32(de.Key), Convert.ToDouble(de.Value));
                            pAcadLineEsceap.Update();
                        }

                        // The continuous linetype is assigned, and LinetypeGeneration set to true
                        // makes any linetype pattern run on across vertices instead of restarting
                        // at each one.
                        pAcadLineEsceap.Linetype = "continuous";
                        pAcadLineEsceap.LinetypeGeneration = true;
                        pAcadLWPolyline[0] = pAcadLineEsceap;

                    }
                }
                
            }
            catch{ }
     }
       #endregion
    }
}
