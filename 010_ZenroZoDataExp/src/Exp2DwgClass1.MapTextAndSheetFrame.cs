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
                // Only point-anchored text elements from the active map view's graphics are
                // exported. Other element types and geometries are skipped. Any failure is
                // rethrown to the caller unchanged.
                IGraphicsContainer graphicsContainer = ZenroZo.FrameWork.Global.MapControl.ActiveView as IGraphicsContainer;
                graphicsContainer.Reset();
                for (IElement element = graphicsContainer.Next(); element != null; element = graphicsContainer.Next())
                {
                    if (element is ITextElement)
                    {
                        ITextElement element2 = element as ITextElement;
                        if (element.Geometry is IPoint)
                        {
                            IPoint geometry = element.Geometry as IPoint;
                            string text = "";
                            double size = 0.0;
                            double angle = 0.0;
                            AcadText text2 = null;
                            IRgbColor color = new RgbColorClass();
                            double[] point = new double[] { geometry.X, geometry.Y, 0.0 };
                            angle = (element2.Symbol.Angle * this.PAI) / 180.0;
                            // A rotation of exactly 289 degrees is treated as no rotation. This
                            // needs the float result to equal 289.0 exactly.
                            if ((angle * 180.0) / this.PAI == 289.0)
                            {
                                angle = 0.0;
                            }
                            text = element2.Symbol.Text;
                            color = element2.Symbol.Color as IRgbColor;
                            // Symbol sizes are divided by 8 to get the CAD text height. Example: a
                            // size of 10 becomes a height of 1.25.
                            size = ((double) element2.Symbol.Size) / 8.0;
                            text2 = this.m_tAcadDoc.ModelSpace.AddText(text, point, size);
                            AcadAcCmColor trueColor = text2.TrueColor;
                            // Black text is written as white. This matches the white drawing layer
                            // used for the frame and keeps the text visible on a dark model-space
                            // background.
                            if (((color.Blue == 0) && (color.Red == 0)) && (color.Green == 0))
                            {
                                trueColor.SetRGB(0xff, 0xff, 0xff);
                            }
                            else
                            {
                                trueColor.SetRGB(color.Red, color.Green, color.Blue);
                            }
                            text2.TrueColor = trueColor;
                            text2.Rotation = angle;
                            // Setting a non-left alignment makes AutoCAD position the text by
                            // TextAlignmentPoint, so the point is assigned again after the
                            // alignment.
                            text2.Alignment = AcAlignment.acAlignmentMiddleLeft;
                            text2.TextAlignmentPoint = point;
                            text2.StyleName = "Standard";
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
            if (OutputRegion != null)
            {
                try
                {
                    // Layers.Add returns the existing layer when "0" is already present. The frame
                    // is drawn on it in white.
                    AcadLayer layer = this.m_tAcadDoc.Layers.Add("0");
                    this.m_tAcadDoc.ActiveLayer = layer;
                    layer.color = AcColor.acWhite;
                    IPoint point = new PointClass();
                    IPoint point2 = new PointClass();
                    point.X = OutputRegion.Envelope.XMin;
                    point.Y = OutputRegion.Envelope.YMin;
                    point2.X = OutputRegion.Envelope.XMax;
                    point2.Y = OutputRegion.Envelope.YMax;
                    double scale = 0.0;
                    double xlength = ZenroZo.FrameWork.Global.Distance(point.X, point.Y, point2.X, point.Y);
                    double ylength = ZenroZo.FrameWork.Global.Distance(point.X, point.Y, point.X, point2.Y);
                    string oTextName = "";
                    // The sheet scale is chosen from the frame width in map units, rounded to an
                    // integer: 250 gives 1:500, 500 gives 1:1000, and 1000 gives 1:2000. Any other
                    // width leaves scale at 0 and the label empty. Every offset and text height in
                    // the Add* methods is then multiplied by 0, so margins and labels collapse
                    // onto the frame lines.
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
                    else if (Convert.ToInt32(xlength) == 0x3e8)
                    {
                        oTextName = "1:2000";
                        scale = 4.0;
                    }
                    // The later pieces are placed relative to the frame drawn here. Their offsets
                    // (7, 12, 16 × scale above the top, 12 × scale below the bottom) sit outside
                    // the 6 × scale outer border.
                    this.AddTK(point, point2, scale);
                    this.AddDoji(xlength, ylength, point, point2, scale);
                    this.AddXY(point, point2, scale);
                    this.AddLocation(point, point2, scale);
                    this.AddScale(point, point2, scale, oTextName, xlength);
                    this.AddTKName(point, point2, scale, TKName, xlength);
                    this.AddUnitName(point, point2, scale);
                    this.AddMimi(point, point2, scale);
                    this.AddLeftDownInfo(point, point2, scale);
                }
                catch (Exception exception)
                {
                    // Any error while drawing the frame is shown to the user and not rethrown.
                    // Pieces drawn before the failure stay in the drawing.
                    XtraMessageBox.Show(exception.Message);
                }
            }
        }

        private void AddDoji(double Xlength, double Ylength, IPoint LeftDownPoint, IPoint RightUpPoint, double scale)
        {
            double[] point;
            // The tick spacing is one fifth of the frame width, so there are always 5 columns. At
            // 1:500 the width is 250, giving a spacing of 50. The vertical count comes from
            // Ylength / num, so a height that is not a multiple of the spacing is rounded by
            // Convert.ToInt32.
            double num = Xlength / 5.0;
            AcadLWPolyline addLightWeightPolyline;
            // Runs over interior columns only: i goes from 1 to 4. The left and right edges
            // already have lines drawn by AddTK.
            for (int i = 1; i < Convert.ToInt32((double) (Xlength / num)); i++)
            {
                for (int j = 0; j <= Convert.ToInt32((double) (Ylength / num)); j++)
                {
                    point = new double[] { LeftDownPoint.X + (i * (Xlength / 5.0)), 0.0, LeftDownPoint.X + (i * (Xlength / 5.0)), 0.0 };
                    // On the bottom edge the tick points inward, up by 2.5 × scale. On the top
                    // edge it points inward, down by the same amount. Interior rows get a cross
                    // arm that extends 2.5 × scale both ways.
                    if (j == 0)
                    {
                        point[1] = (LeftDownPoint.Y + (j * (Xlength / 5.0))) + (2.5 * scale);
                        point[3] = LeftDownPoint.Y + (j * (Xlength / 5.0));
                    }
                    else if (j == Convert.ToInt32((double) (Ylength / (Xlength / 5.0))))
                    {
                        point[1] = LeftDownPoint.Y + (j * (Xlength / 5.0));
                        point[3] = (LeftDownPoint.Y + (j * (Xlength / 5.0))) - (2.5 * scale);
                    }
                    else
                    {
                        point[1] = (LeftDownPoint.Y + (j * (Xlength / 5.0))) + (2.5 * scale);
                        point[3] = (LeftDownPoint.Y + (j * (Xlength / 5.0))) - (2.5 * scale);
                    }
                    addLightWeightPolyline = this.m_tAcadDoc.ModelSpace.AddLightWeightPolyline(point);
                    addLightWeightPolyline.LinetypeGeneration = true;
                }
            }
            // The horizontal ticks mirror the vertical ones. k runs over interior rows, and m == 0
            // or the last column draws a one-sided tick pointing into the frame.
            for (int k = 1; k < Convert.ToInt32((double) (Ylength / num)); k++)
            {
                for (int m = 0; m <= Convert.ToInt32((double) (Xlength / num)); m++)
                {
                    point = new double[] { 0.0, LeftDownPoint.Y + (k * (Xlength / 5.0)), 0.0, LeftDownPoint.Y + (k * (Xlength / 5.0)) };
                    if (m == 0)
                    {
                        point[0] = LeftDownPoint.X + (m * (Xlength / 5.0));
                        point[2] = (LeftDownPoint.X + (m * (Xlength / 5.0))) + (2.5 * scale);
                    }
                    else if (m == Convert.ToInt32((double) (Xlength / num)))
                    {
                        point[0] = LeftDownPoint.X + (m * (Xlength / 5.0));
                        point[2] = (LeftDownPoint.X + (m * (Xlength / 5.0))) - (2.5 * scale);
                    }
                    else
                    {
                        point[0] = (LeftDownPoint.X + (m * (Xlength / 5.0))) - (2.5 * scale);
                        point[2] = (LeftDownPoint.X + (m * (Xlength / 5.0))) + (2.5 * scale);
                    }
                    addLightWeightPolyline = this.m_tAcadDoc.ModelSpace.AddLightWeightPolyline(point);
                    addLightWeightPolyline.LinetypeGeneration = true;
                }
            }
        }

        /// <summary>
        /// Builds a short coordinate label from the digits at indices 0–3 of the number's string
        /// form: two digits, a dot, then two more digits. When the fourth digit is 5 or more, the
        /// third digit is rounded up and the fourth is dropped. Example: "3125" gives "31.3", while
        /// "3124" gives "31.24". The input must have at least four characters. A leading minus sign
        /// or a dot within the first four characters would reach Convert.ToInt32 and throw a
        /// FormatException.
        /// </summary>
        private string DoXY(string Value)
        {
            string text = Value.Substring(0, 2) + ".";
            if (Convert.ToInt32(Value.Substring(3, 1)) >= 5)
            {
                // A third digit of 9 becomes "10" here, so the result gets one more character than
                // usual. Example: "3195" gives "31.10".
                return (text + Convert.ToString((int) (Convert.ToInt32(Value.Substring(2, 1)) + 1)));
            }
            return (text + Value.Substring(2, 2));
        }

        private void AddLocation(IPoint LeftDownPoint, IPoint RightUpPoint, double scale)
        {
            // The block file is loaded from a fixed path under the application folder. It is
            // inserted 7 × scale above the top-left corner, at the uniform scale m_DwgScale.
            this.m_tAcadDoc.ModelSpace.InsertBlock(new double[] { LeftDownPoint.X, RightUpPoint.Y + (7.0 * scale), 0.0 }, Application.StartupPath + @"\todwg\BLOCKS\图饰.dwg", this.m_DwgScale, this.m_DwgScale, this.m_DwgScale, 0.0, null);
        }

        private void AddScale(IPoint LeftDownPoint, IPoint RightUpPoint, double scale, string oTextName, double Xlength)
        {
            // The scale text is centred horizontally under the frame, 12 × scale below the bottom
            // edge.
            double[] textAlignmentPoint = new double[] { LeftDownPoint.X + (Xlength / 2.0), LeftDownPoint.Y - (12.0 * scale), 0.0 };
            AcadText text = this.m_tAcadDoc.ModelSpace.AddText(oTextName, textAlignmentPoint, 2.0 * scale);
            text.ScaleFactor = 1.0;
            text.Alignment = AcAlignment.acAlignmentMiddleCenter;
            text.TextAlignmentPoint = textAlignmentPoint;
            text.StyleName = "Standard";
        }

        private void AddTK(IPoint LeftDownPoint, IPoint RightUpPoint, double scale)
        {
            // The outer border sits 6 × scale outside the map extent, for example 6 units at
            // 1:500. It is drawn as a closed 4-vertex polyline with width 0.3 on every segment.
            double num = 6.0 * scale;
            double[] point = new double[] { LeftDownPoint.X - num, LeftDownPoint.Y - num, RightUpPoint.X + num, LeftDownPoint.Y - num, RightUpPoint.X + num, RightUpPoint.Y + num, LeftDownPoint.X - num, RightUpPoint.Y + num };
            AcadLWPolyline item = null;
            item = this.m_tAcadDoc.ModelSpace.AddLightWeightPolyline(point);
            item.Linetype = "continuous";
            item.SetWidth(0, 0.3, 0.3);
            item.SetWidth(1, 0.3, 0.3);
            item.SetWidth(2, 0.3, 0.3);
            item.SetWidth(3, 0.3, 0.3);
            item.Closed = true;
            item.LinetypeGeneration = true;
            AcadLWPolyline polyline2 = null;
            // These four thin lines trace the inner frame along the map extent itself. Each one
            // runs out to the outer border at both ends.
            point = new double[] { LeftDownPoint.X - num, LeftDownPoint.Y, RightUpPoint.X + num, LeftDownPoint.Y };
            polyline2 = this.m_tAcadDoc.ModelSpace.AddLightWeightPolyline(point);
            polyline2.LinetypeGeneration = true;
            point = new double[] { RightUpPoint.X, LeftDownPoint.Y - num, RightUpPoint.X, RightUpPoint.Y + num };
            polyline2 = this.m_tAcadDoc.ModelSpace.AddLightWeightPolyline(point);
            polyline2.LinetypeGeneration = true;
            point = new double[] { RightUpPoint.X + num, RightUpPoint.Y, LeftDownPoint.X - num, RightUpPoint.Y };
            polyline2 = this.m_tAcadDoc.ModelSpace.AddLightWeightPolyline(point);
            polyline2.LinetypeGeneration = true;
            point = new double[] { LeftDownPoint.X, RightUpPoint.Y + num, LeftDownPoint.X, LeftDownPoint.Y - num };
            polyline2 = this.m_tAcadDoc.ModelSpace.AddLightWeightPolyline(point);
            polyline2.LinetypeGeneration = true;
        }

        private void AddTKName(IPoint LeftDownPoint, IPoint RightUpPoint, double scale, string TKName, double Xlength)
        {
            // The sheet name sits 12 × scale above the frame. The fixed title is 4 units of scale
            // higher, at 16 × scale. Both are bottom-centred on the frame's mid-width.
            double[] textAlignmentPoint = new double[] { LeftDownPoint.X + (Xlength / 2.0), RightUpPoint.Y + (12.0 * scale), 0.0 };
            AcadText text = this.m_tAcadDoc.ModelSpace.AddText(TKName, textAlignmentPoint, 2.4 * scale);
            text.ScaleFactor = 1.0;
            text.Alignment = AcAlignment.acAlignmentBottomCenter;
            text.TextAlignmentPoint = textAlignmentPoint;
            text.StyleName = "Standard";
            AcadText text2 = null;
            // The same array is reused and only Y is changed. Because TextAlignmentPoint is set
            // right after each AddText, earlier texts keep their positions.
            textAlignmentPoint[1] = RightUpPoint.Y + (16.0 * scale);
            text2 = this.m_tAcadDoc.ModelSpace.AddText("综合地下管线图", textAlignmentPoint, 2.4 * scale);
            text2.ScaleFactor = 1.0;
            text2.Alignment = AcAlignment.acAlignmentBottomCenter;
            text2.TextAlignmentPoint = textAlignmentPoint;
            text2.StyleName = "Standard";
        }

        private void AddXY(IPoint LeftDownPoint, IPoint RightUpPoint, double scale)
        {
            // Corner labels are placed at each corner: Y values to the side, 5.8 × scale left or
            // 2.6 × scale right, and X values 5.8 × scale below or 3.8 × scale above. The X labels
            // start 1.75 × scale left of the corner line. Each label is reduced by DoXY from
            // ToString(), so coordinates must have at least four leading digits and no sign.
            double[] textAlignmentPoint = new double[] { LeftDownPoint.X - (5.8 * scale), LeftDownPoint.Y - (1.8 * scale), 0.0 };
            AcadText text = this.m_tAcadDoc.ModelSpace.AddText(this.DoXY(LeftDownPoint.Y.ToString()), textAlignmentPoint, 1.25 * scale);
            text.ScaleFactor = 1.0;
            text.Alignment = AcAlignment.acAlignmentBottomLeft;
            text.TextAlignmentPoint = textAlignmentPoint;
            text.StyleName = "Standard";
            AcadText text2 = null;
            textAlignmentPoint[0] = LeftDownPoint.X - (1.75 * scale);
            textAlignmentPoint[1] = LeftDownPoint.Y - (5.8 * scale);
            text2 = this.m_tAcadDoc.ModelSpace.AddText(this.DoXY(LeftDownPoint.X.ToString()), textAlignmentPoint, 1.25 * scale);
            text2.ScaleFactor = 1.0;
            text2.Alignment = AcAlignment.acAlignmentBottomLeft;
            text2.TextAlignmentPoint = textAlignmentPoint;
            text2.StyleName = "Standard";
            AcadText text3 = null;
            textAlignmentPoint[0] = RightUpPoint.X + (2.6 * scale);
            textAlignmentPoint[1] = LeftDownPoint.Y - (1.8 * scale);
            text3 = this.m_tAcadDoc.ModelSpace.AddText(this.DoXY(LeftDownPoint.Y.ToString()), textAlignmentPoint, 1.25 * scale);
            text3.ScaleFactor = 1.0;
            text3.Alignment = AcAlignment.acAlignmentBottomLeft;
            text3.TextAlignmentPoint = textAlignmentPoint;
            text3.StyleName = "Standard";
            AcadText text4 = null;
            textAlignmentPoint[0] = RightUpPoint.X - (1.75 * scale);
            textAlignmentPoint[1] = LeftDownPoint.Y - (5.8 * scale);
            text4 = this.m_tAcadDoc.ModelSpace.AddText(this.DoXY(RightUpPoint.X.ToString()), textAlignmentPoint, 1.25 * scale);
            text4.ScaleFactor = 1.0;
            text4.Alignment = AcAlignment.acAlignmentBottomLeft;
            text4.TextAlignmentPoint = textAlignmentPoint;
            text4.StyleName = "Standard";
            AcadText text5 = null;
            textAlignmentPoint[0] = RightUpPoint.X + (2.6 * scale);
            textAlignmentPoint[1] = RightUpPoint.Y;
            text5 = this.m_tAcadDoc.ModelSpace.AddText(this.DoXY(RightUpPoint.Y.ToString()), textAlignmentPoint, 1.25 * scale);
            text5.ScaleFactor = 1.0;
            text5.Alignment = AcAlignment.acAlignmentBottomLeft;
            text5.TextAlignmentPoint = textAlignmentPoint;
            text5.StyleName = "Standard";
            AcadText text6 = null;
            textAlignmentPoint[0] = RightUpPoint.X - (1.75 * scale);
            textAlignmentPoint[1] = RightUpPoint.Y + (3.8 * scale);
            text6 = this.m_tAcadDoc.ModelSpace.AddText(this.DoXY(RightUpPoint.X.ToString()), textAlignmentPoint, 1.25 * scale);
            text6.ScaleFactor = 1.0;
            text6.Alignment = AcAlignment.acAlignmentBottomLeft;
            text6.TextAlignmentPoint = textAlignmentPoint;
            text6.StyleName = "Standard";
            AcadText text7 = null;
            textAlignmentPoint[0] = LeftDownPoint.X - (5.8 * scale);
            textAlignmentPoint[1] = RightUpPoint.Y;
            text7 = this.m_tAcadDoc.ModelSpace.AddText(this.DoXY(RightUpPoint.Y.ToString()), textAlignmentPoint, 1.25 * scale);
            text7.ScaleFactor = 1.0;
            text7.Alignment = AcAlignment.acAlignmentBottomLeft;
            text7.TextAlignmentPoint = textAlignmentPoint;
            text7.StyleName = "Standard";
            AcadText text8 = null;
            textAlignmentPoint[0] = LeftDownPoint.X - (1.75 * scale);
            textAlignmentPoint[1] = RightUpPoint.Y + (3.8 * scale);
            text8 = this.m_tAcadDoc.ModelSpace.AddText(this.DoXY(LeftDownPoint.X.ToString()), textAlignmentPoint, 1.25 * scale);
            text8.ScaleFactor = 1.0;
            text8.Alignment = AcAlignment.acAlignmentBottomLeft;
            text8.TextAlignmentPoint = textAlignmentPoint;
            text8.StyleName = "Standard";
        }
    }
}
