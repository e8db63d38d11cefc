/*
 * Writes map content into an AutoCAD document held in m_tAcadDoc. ExpDataLaber copies each
 * point-anchored text element of the map's active view into model space as AutoCAD text.
 * AddDecorative draws a sheet frame around an output region: it takes the region's envelope
 * corners, picks a scale factor from the frame width, then hands both to helpers that draw the
 * border, grid ticks, corner coordinate labels, a block insert, the scale label and the sheet
 * titles. Every offset and text height in those helpers is multiplied by that factor, and DoXY
 * formats the corner coordinates.
 */
namespace ZenroZo.DataExp
{
    using Autodesk.AutoCAD.Interop;
    using Autodesk.AutoCAD.Interop.Common;
    using DevExpress.XtraEditors;
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Controls;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.Geometry;
    using System;
    using System.Windows.Forms;

    internal partial class Exp2DwgClass1 : ExpFather
    {

        private void ExpDataLaber()
        {
            try
            {
                IGraphicsContainer graphicsContainer = ZenroZo.FrameWork.Global.MapControl.ActiveView as IGraphicsContainer;
                // Reset puts the container's cursor at its first element; Next then returns each
                // element in turn and null once the end is reached, which stops the loop.
                graphicsContainer.Reset();
                for (IElement element = graphicsContainer.Next(); element != null; element = graphicsContainer.Next())
                {
                    // Only text elements with a point geometry are exported; other elements and
                    // text with non-point geometry are skipped.
                    if (element is ITextElement)
                    {
                        ITextElement textElement = element as ITextElement;
                        if (element.Geometry is IPoint)
                        {
                            IPoint anchorPoint = element.Geometry as IPoint;
                            string text = "";
                            double size = 0.0;
                            double angle = 0.0;
                            AcadText acadText = null;
                            IRgbColor color = new RgbColorClass();
                            double[] point = new double[] { anchorPoint.X, anchorPoint.Y, 0.0 };
                            // The symbol angle is multiplied by PAI and divided by 180, and the
                            // result is assigned to the AutoCAD Rotation property.
                            angle = (textElement.Symbol.Angle * this.PAI) / 180.0;
                            // The comparison is exact on doubles, so rotation is reset to zero
                            // only when the converted value maps back to exactly 289.
                            if ((angle * 180.0) / this.PAI == 289.0)
                            {
                                angle = 0.0;
                            }
                            text = textElement.Symbol.Text;
                            color = textElement.Symbol.Color as IRgbColor;
                            // The AutoCAD text height is the symbol size divided by 8; a symbol
                            // size of 16 gives a height of 2.
                            size = textElement.Symbol.Size / 8.0;
                            acadText = this.m_tAcadDoc.ModelSpace.AddText(text, point, size);
                            AcadAcCmColor trueColor = acadText.TrueColor;
                            // Pure black (0,0,0) is written as white (255,255,255); any other
                            // color keeps its red, green and blue values.
                            if (((color.Blue == 0) && (color.Red == 0)) && (color.Green == 0))
                            {
                                trueColor.SetRGB(255, 255, 255);
                            }
                            else
                            {
                                trueColor.SetRGB(color.Red, color.Green, color.Blue);
                            }
                            // The color object from TrueColor is changed with SetRGB and then
                            // assigned back to the TrueColor property.
                            acadText.TrueColor = trueColor;
                            acadText.Rotation = angle;
                            // Once Alignment is set to anything other than left, AutoCAD places
                            // the text by TextAlignmentPoint, so that point is assigned after
                            // Alignment, with the same anchor coordinates.
                            acadText.Alignment = AcAlignment.acAlignmentMiddleLeft;
                            acadText.TextAlignmentPoint = point;
                            acadText.StyleName = "Standard";
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void AddDecorative(IGeometry OutputRegion, string TKName)
        {
            // A null region adds nothing to the drawing.
            if (OutputRegion != null)
            {
                try
                {
                    // Layer "0" is made active before any frame entity is created, so the border,
                    // ticks, labels and block all go onto it.
                    AcadLayer layer = this.m_tAcadDoc.Layers.Add("0");
                    this.m_tAcadDoc.ActiveLayer = layer;
                    layer.color = AcColor.acWhite;
                    IPoint leftDownPoint = new PointClass();
                    IPoint rightUpPoint = new PointClass();
                    leftDownPoint.X = OutputRegion.Envelope.XMin;
                    leftDownPoint.Y = OutputRegion.Envelope.YMin;
                    rightUpPoint.X = OutputRegion.Envelope.XMax;
                    rightUpPoint.Y = OutputRegion.Envelope.YMax;
                    double scale = 0.0;
                    // xlength is computed from the two bottom corners of the envelope and ylength
                    // from the two left corners.
                    double xlength = ZenroZo.FrameWork.Global.Distance(leftDownPoint.X, leftDownPoint.Y, rightUpPoint.X, leftDownPoint.Y);
                    double ylength = ZenroZo.FrameWork.Global.Distance(leftDownPoint.X, leftDownPoint.Y, leftDownPoint.X, rightUpPoint.Y);
                    string oTextName = "";
                    // Convert.ToInt32 rounds to the nearest integer, so a width of 249.6 still
                    // matches 250. Any width other than 250, 500 or 1000 leaves scale at 0 and the
                    // label empty, so every offset and text height multiplied by scale becomes 0.
                    if (Convert.ToInt32(xlength) == 250)
                    {
                        oTextName = "1:500";
                        scale = 1.0;
                    }
                    else if (Convert.ToInt32(xlength) == 500)
                    {
                        oTextName = "1:1000";
                        scale = 2.0;
                    }
                    else if (Convert.ToInt32(xlength) == 1000)
                    {
                        oTextName = "1:2000";
                        scale = 4.0;
                    }
                    // Each helper adds its own entities to model space from the same corners and
                    // scale; none of them reads what an earlier one added.
                    this.AddTK(leftDownPoint, rightUpPoint, scale);
                    this.AddDoji(xlength, ylength, leftDownPoint, rightUpPoint, scale);
                    this.AddXY(leftDownPoint, rightUpPoint, scale);
                    this.AddLocation(leftDownPoint, rightUpPoint, scale);
                    this.AddScale(leftDownPoint, rightUpPoint, scale, oTextName, xlength);
                    this.AddTKName(leftDownPoint, rightUpPoint, scale, TKName, xlength);
                    this.AddUnitName(leftDownPoint, rightUpPoint, scale);
                    this.AddMimi(leftDownPoint, rightUpPoint, scale);
                    this.AddLeftDownInfo(leftDownPoint, rightUpPoint, scale);
                }
                catch (Exception exception)
                {
                    // An exception in any helper stops the remaining helpers, and entities already
                    // added stay in the document. The message is shown instead of rethrown.
                    XtraMessageBox.Show(exception.Message);
                }
            }
        }

        /// <summary>
        /// Draws grid ticks inside the frame. Crosses sit at interior grid intersections, and
        /// half-ticks sit where grid lines meet the frame edges.
        /// </summary>
        private void AddDoji(double Xlength, double Ylength, IPoint LeftDownPoint, IPoint RightUpPoint, double scale)
        {
            double[] tickEnds;
            // The tick spacing is one fifth of the frame width, so there are always 5 columns. At
            // 1:500 the width is 250, giving a spacing of 50. The vertical count comes from
            // Ylength / tickSpacing, so a height that is not a multiple of the spacing is rounded by
            // Convert.ToInt32.
            double tickSpacing = Xlength / 5.0;
            AcadLWPolyline tickLine;
            // Vertical ticks are drawn on the interior columns i = 1 to 4, because Xlength /
            // tickSpacing is 5. A zero width makes that quotient NaN, which Convert.ToInt32
            // rejects with an OverflowException.
            for (int i = 1; i < Convert.ToInt32(Xlength / tickSpacing); i++)
            {
                for (int j = 0; j <= Convert.ToInt32(Ylength / tickSpacing); j++)
                {
                    // Lightweight polylines take flat x,y pairs with no z, so this array holds two
                    // 2D points on the same column.
                    tickEnds = new double[] { LeftDownPoint.X + (i * (Xlength / 5.0)), 0.0, LeftDownPoint.X + (i * (Xlength / 5.0)), 0.0 };
                    // The bottom row gets a tick rising 2.5 * scale from the bottom edge, the top
                    // row one falling from the top edge, and interior rows a tick spanning both
                    // ways. At 1:1000, where scale is 2, an interior tick is 10 units long.
                    if (j == 0)
                    {
                        tickEnds[1] = (LeftDownPoint.Y + (j * (Xlength / 5.0))) + (2.5 * scale);
                        tickEnds[3] = LeftDownPoint.Y + (j * (Xlength / 5.0));
                    }
                    else if (j == Convert.ToInt32(Ylength / (Xlength / 5.0)))
                    {
                        tickEnds[1] = LeftDownPoint.Y + (j * (Xlength / 5.0));
                        tickEnds[3] = (LeftDownPoint.Y + (j * (Xlength / 5.0))) - (2.5 * scale);
                    }
                    else
                    {
                        tickEnds[1] = (LeftDownPoint.Y + (j * (Xlength / 5.0))) + (2.5 * scale);
                        tickEnds[3] = (LeftDownPoint.Y + (j * (Xlength / 5.0))) - (2.5 * scale);
                    }
                    tickLine = this.m_tAcadDoc.ModelSpace.AddLightWeightPolyline(tickEnds);
                    tickLine.LinetypeGeneration = true;
                }
            }
            // Horizontal ticks mirror the vertical ones: interior rows k, every column m from 0 to
            // 5, with half-ticks pointing inward at the left and right edges.
            for (int k = 1; k < Convert.ToInt32(Ylength / tickSpacing); k++)
            {
                for (int m = 0; m <= Convert.ToInt32(Xlength / tickSpacing); m++)
                {
                    tickEnds = new double[] { 0.0, LeftDownPoint.Y + (k * (Xlength / 5.0)), 0.0, LeftDownPoint.Y + (k * (Xlength / 5.0)) };
                    if (m == 0)
                    {
                        tickEnds[0] = LeftDownPoint.X + (m * (Xlength / 5.0));
                        tickEnds[2] = (LeftDownPoint.X + (m * (Xlength / 5.0))) + (2.5 * scale);
                    }
                    else if (m == Convert.ToInt32(Xlength / tickSpacing))
                    {
                        tickEnds[0] = LeftDownPoint.X + (m * (Xlength / 5.0));
                        tickEnds[2] = (LeftDownPoint.X + (m * (Xlength / 5.0))) - (2.5 * scale);
                    }
                    else
                    {
                        tickEnds[0] = (LeftDownPoint.X + (m * (Xlength / 5.0))) - (2.5 * scale);
                        tickEnds[2] = (LeftDownPoint.X + (m * (Xlength / 5.0))) + (2.5 * scale);
                    }
                    tickLine = this.m_tAcadDoc.ModelSpace.AddLightWeightPolyline(tickEnds);
                    tickLine.LinetypeGeneration = true;
                }
            }
        }

        /// <summary>
        /// Builds a short coordinate label from the digits at indices 0–3 of the number's string
        /// form: two digits, a dot, then two more digits. When the fourth digit is 5 or more, the
        /// first three digits are rounded up, with the carry, and the fourth is dropped. Example:
        /// "3125" gives "31.3" and "3195" gives "32.0", while "3124" gives "31.24". The input must
        /// have at least four characters. A leading minus sign or a dot within the first four
        /// characters would reach Convert.ToInt32 and throw a FormatException.
        /// </summary>
        private string DoXY(string Value)
        {
            string label = Value.Substring(0, 2) + ".";
            // Only the fourth character decides rounding. With "3125" the digit 5 triggers it;
            // with "3124" the first four digits are kept.
            if (Convert.ToInt32(Value.Substring(3, 1)) >= 5)
            {
                // Integer division and remainder split the rounded three digits around the dot:
                // 313 gives "31" and "3". A run of 999 rounds to 1000 and yields "100.0".
                int rounded = Convert.ToInt32(Value.Substring(0, 3)) + 1;
                return (rounded / 10 + "." + rounded % 10);
            }
            return (label + Value.Substring(2, 2));
        }

        private void AddLocation(IPoint LeftDownPoint, IPoint RightUpPoint, double scale)
        {
            // The block is inserted at the frame's left edge, 7 * scale above the top edge, with
            // m_DwgScale on all three axes and zero rotation. Its drawing file is read from a
            // fixed subfolder of the application startup path.
            this.m_tAcadDoc.ModelSpace.InsertBlock(new double[] { LeftDownPoint.X, RightUpPoint.Y + (7.0 * scale), 0.0 }, Application.StartupPath + @"\todwg\BLOCKS\图饰.dwg", this.m_DwgScale, this.m_DwgScale, this.m_DwgScale, 0.0, null);
        }

        private void AddScale(IPoint LeftDownPoint, IPoint RightUpPoint, double scale, string oTextName, double Xlength)
        {
            // The scale label is centred under the frame, 12 * scale below the bottom edge, with a
            // height of 2 * scale. At 1:1000 that is 24 units down and 4 units high.
            double[] textAlignmentPoint = new double[] { LeftDownPoint.X + (Xlength / 2.0), LeftDownPoint.Y - (12.0 * scale), 0.0 };
            AcadText scaleText = this.m_tAcadDoc.ModelSpace.AddText(oTextName, textAlignmentPoint, 2.0 * scale);
            scaleText.ScaleFactor = 1.0;
            scaleText.Alignment = AcAlignment.acAlignmentMiddleCenter;
            scaleText.TextAlignmentPoint = textAlignmentPoint;
            scaleText.StyleName = "Standard";
        }

        private void AddTK(IPoint LeftDownPoint, IPoint RightUpPoint, double scale)
        {
            // The outer border lies 6 * scale outside the envelope: 6 units at 1:500 and 24 at
            // 1:2000.
            double borderMargin = 6.0 * scale;
            double[] linePoints = new double[] { LeftDownPoint.X - borderMargin, LeftDownPoint.Y - borderMargin, RightUpPoint.X + borderMargin, LeftDownPoint.Y - borderMargin, RightUpPoint.X + borderMargin, RightUpPoint.Y + borderMargin, LeftDownPoint.X - borderMargin, RightUpPoint.Y + borderMargin };
            AcadLWPolyline outerBorder = null;
            outerBorder = this.m_tAcadDoc.ModelSpace.AddLightWeightPolyline(linePoints);
            outerBorder.Linetype = "continuous";
            // Each of the four segment indices gets width 0.3, including index 3, the closing edge
            // from the last vertex back to the first that Closed adds.
            outerBorder.SetWidth(0, 0.3, 0.3);
            outerBorder.SetWidth(1, 0.3, 0.3);
            outerBorder.SetWidth(2, 0.3, 0.3);
            outerBorder.SetWidth(3, 0.3, 0.3);
            outerBorder.Closed = true;
            outerBorder.LinetypeGeneration = true;
            AcadLWPolyline innerLine = null;
            // The envelope edges are drawn as four separate lines, each reaching out to the outer
            // border. They cross at the envelope corners and join the inner frame to the border.
            linePoints = new double[] { LeftDownPoint.X - borderMargin, LeftDownPoint.Y, RightUpPoint.X + borderMargin, LeftDownPoint.Y };
            innerLine = this.m_tAcadDoc.ModelSpace.AddLightWeightPolyline(linePoints);
            innerLine.LinetypeGeneration = true;
            linePoints = new double[] { RightUpPoint.X, LeftDownPoint.Y - borderMargin, RightUpPoint.X, RightUpPoint.Y + borderMargin };
            innerLine = this.m_tAcadDoc.ModelSpace.AddLightWeightPolyline(linePoints);
            innerLine.LinetypeGeneration = true;
            linePoints = new double[] { RightUpPoint.X + borderMargin, RightUpPoint.Y, LeftDownPoint.X - borderMargin, RightUpPoint.Y };
            innerLine = this.m_tAcadDoc.ModelSpace.AddLightWeightPolyline(linePoints);
            innerLine.LinetypeGeneration = true;
            linePoints = new double[] { LeftDownPoint.X, RightUpPoint.Y + borderMargin, LeftDownPoint.X, LeftDownPoint.Y - borderMargin };
            innerLine = this.m_tAcadDoc.ModelSpace.AddLightWeightPolyline(linePoints);
            innerLine.LinetypeGeneration = true;
        }

        private void AddTKName(IPoint LeftDownPoint, IPoint RightUpPoint, double scale, string TKName, double Xlength)
        {
            // The sheet name is centred 12 * scale above the top edge and bottom-aligned, with a
            // height of 2.4 * scale.
            double[] textAlignmentPoint = new double[] { LeftDownPoint.X + (Xlength / 2.0), RightUpPoint.Y + (12.0 * scale), 0.0 };
            AcadText sheetNameText = this.m_tAcadDoc.ModelSpace.AddText(TKName, textAlignmentPoint, 2.4 * scale);
            sheetNameText.ScaleFactor = 1.0;
            sheetNameText.Alignment = AcAlignment.acAlignmentBottomCenter;
            sheetNameText.TextAlignmentPoint = textAlignmentPoint;
            sheetNameText.StyleName = "Standard";
            AcadText titleText = null;
            // The same point array is reused for the fixed title; only its Y changes, to 16 *
            // scale above the top edge, so it sits above the sheet name.
            textAlignmentPoint[1] = RightUpPoint.Y + (16.0 * scale);
            titleText = this.m_tAcadDoc.ModelSpace.AddText("综合地下管线图", textAlignmentPoint, 2.4 * scale);
            titleText.ScaleFactor = 1.0;
            titleText.Alignment = AcAlignment.acAlignmentBottomCenter;
            titleText.TextAlignmentPoint = textAlignmentPoint;
            titleText.StyleName = "Standard";
        }

        /// <summary>
        /// Writes eight coordinate labels, one Y and one X at each frame corner. Y labels sit left
        /// of the left edge (5.8 * scale) or right of the right edge (2.6 * scale). X labels sit
        /// below the bottom edge (5.8 * scale) or above the top edge (3.8 * scale).
        /// </summary>
        private void AddXY(IPoint LeftDownPoint, IPoint RightUpPoint, double scale)
        {
            double[] textAlignmentPoint = new double[] { LeftDownPoint.X - (5.8 * scale), LeftDownPoint.Y - (1.8 * scale), 0.0 };
            // The coordinate's default string form goes through DoXY. A Y of 3125000 gives "31.3",
            // and an X of 500250.5 gives "50.02".
            AcadText bottomLeftYText = this.m_tAcadDoc.ModelSpace.AddText(this.DoXY(LeftDownPoint.Y.ToString()), textAlignmentPoint, 1.25 * scale);
            bottomLeftYText.ScaleFactor = 1.0;
            bottomLeftYText.Alignment = AcAlignment.acAlignmentBottomLeft;
            bottomLeftYText.TextAlignmentPoint = textAlignmentPoint;
            bottomLeftYText.StyleName = "Standard";
            AcadText bottomLeftXText = null;
            // One point array is rewritten for every label. Only its X and Y entries change, and
            // its Z stays 0.
            textAlignmentPoint[0] = LeftDownPoint.X - (1.75 * scale);
            textAlignmentPoint[1] = LeftDownPoint.Y - (5.8 * scale);
            bottomLeftXText = this.m_tAcadDoc.ModelSpace.AddText(this.DoXY(LeftDownPoint.X.ToString()), textAlignmentPoint, 1.25 * scale);
            bottomLeftXText.ScaleFactor = 1.0;
            bottomLeftXText.Alignment = AcAlignment.acAlignmentBottomLeft;
            bottomLeftXText.TextAlignmentPoint = textAlignmentPoint;
            bottomLeftXText.StyleName = "Standard";
            AcadText bottomRightYText = null;
            textAlignmentPoint[0] = RightUpPoint.X + (2.6 * scale);
            textAlignmentPoint[1] = LeftDownPoint.Y - (1.8 * scale);
            bottomRightYText = this.m_tAcadDoc.ModelSpace.AddText(this.DoXY(LeftDownPoint.Y.ToString()), textAlignmentPoint, 1.25 * scale);
            bottomRightYText.ScaleFactor = 1.0;
            bottomRightYText.Alignment = AcAlignment.acAlignmentBottomLeft;
            bottomRightYText.TextAlignmentPoint = textAlignmentPoint;
            bottomRightYText.StyleName = "Standard";
            AcadText bottomRightXText = null;
            textAlignmentPoint[0] = RightUpPoint.X - (1.75 * scale);
            textAlignmentPoint[1] = LeftDownPoint.Y - (5.8 * scale);
            bottomRightXText = this.m_tAcadDoc.ModelSpace.AddText(this.DoXY(RightUpPoint.X.ToString()), textAlignmentPoint, 1.25 * scale);
            bottomRightXText.ScaleFactor = 1.0;
            bottomRightXText.Alignment = AcAlignment.acAlignmentBottomLeft;
            bottomRightXText.TextAlignmentPoint = textAlignmentPoint;
            bottomRightXText.StyleName = "Standard";
            AcadText topRightYText = null;
            textAlignmentPoint[0] = RightUpPoint.X + (2.6 * scale);
            textAlignmentPoint[1] = RightUpPoint.Y;
            topRightYText = this.m_tAcadDoc.ModelSpace.AddText(this.DoXY(RightUpPoint.Y.ToString()), textAlignmentPoint, 1.25 * scale);
            topRightYText.ScaleFactor = 1.0;
            topRightYText.Alignment = AcAlignment.acAlignmentBottomLeft;
            topRightYText.TextAlignmentPoint = textAlignmentPoint;
            topRightYText.StyleName = "Standard";
            AcadText topRightXText = null;
            textAlignmentPoint[0] = RightUpPoint.X - (1.75 * scale);
            textAlignmentPoint[1] = RightUpPoint.Y + (3.8 * scale);
            topRightXText = this.m_tAcadDoc.ModelSpace.AddText(this.DoXY(RightUpPoint.X.ToString()), textAlignmentPoint, 1.25 * scale);
            topRightXText.ScaleFactor = 1.0;
            topRightXText.Alignment = AcAlignment.acAlignmentBottomLeft;
            topRightXText.TextAlignmentPoint = textAlignmentPoint;
            topRightXText.StyleName = "Standard";
            AcadText topLeftYText = null;
            textAlignmentPoint[0] = LeftDownPoint.X - (5.8 * scale);
            textAlignmentPoint[1] = RightUpPoint.Y;
            topLeftYText = this.m_tAcadDoc.ModelSpace.AddText(this.DoXY(RightUpPoint.Y.ToString()), textAlignmentPoint, 1.25 * scale);
            topLeftYText.ScaleFactor = 1.0;
            topLeftYText.Alignment = AcAlignment.acAlignmentBottomLeft;
            topLeftYText.TextAlignmentPoint = textAlignmentPoint;
            topLeftYText.StyleName = "Standard";
            AcadText topLeftXText = null;
            textAlignmentPoint[0] = LeftDownPoint.X - (1.75 * scale);
            textAlignmentPoint[1] = RightUpPoint.Y + (3.8 * scale);
            topLeftXText = this.m_tAcadDoc.ModelSpace.AddText(this.DoXY(LeftDownPoint.X.ToString()), textAlignmentPoint, 1.25 * scale);
            topLeftXText.ScaleFactor = 1.0;
            topLeftXText.Alignment = AcAlignment.acAlignmentBottomLeft;
            topLeftXText.TextAlignmentPoint = textAlignmentPoint;
            topLeftXText.StyleName = "Standard";
        }
    }
}
