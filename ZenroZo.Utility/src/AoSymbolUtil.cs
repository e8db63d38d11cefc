/*
 * Builds ArcObjects colour and symbol objects for drawing, and finds a layer in a map control by
 * its name. The symbol builders each create new colour objects, set their red, green and blue
 * channels, and attach them to a newly created symbol that is returned to the caller.
 * CreateGradientFillSymbol gets its two ramp endpoints from GetRGBColor, while the line, marker
 * and fill builders set their channels inline. GetLayer walks the control's top-level layers and
 * looks one level into composite layers, returning the first match or null.
 */
using System.Windows.Forms;


using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

using ESRI.ArcGIS.Controls;
using stdole;
namespace ZenroZo.Utility
{
    /// <summary>
    /// Holds only static helpers and keeps no state, so each symbol helper returns fresh COM
    /// objects that are independent of earlier calls.
    /// </summary>
    public class AoSymbolUtil
    {
        /// <summary>
        /// 创建RGB颜色
        /// </summary>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        /// <returns></returns>
        public static IRgbColor GetRGBColor(int red, int green, int blue)
        {
            // All three channels are set from the arguments, so the result depends only on red,
            // green and blue; other colour properties keep the new object's defaults.
            IRgbColor rgbColor = new RgbColorClass();
            rgbColor.Red = red;
            rgbColor.Green = green;
            rgbColor.Blue = blue;
            return rgbColor;
        }
        /// <summary>
        /// 创建渐变填充符号
        /// </summary>
        /// <param name="fillStyle"></param>
        /// <returns></returns>
        public static IGradientFillSymbol CreateGradientFillSymbol(esriGradientFillStyle fillStyle)
        {
            IGradientFillSymbol gradientFillSymbol;
            // The ramp runs from yellow (255,255,0) to red (255,0,0), and both endpoints get
            // Transparency 128.
            IRgbColor pRgbColor1 = GetRGBColor(255, 255, 0);
            pRgbColor1.Transparency = 128;
            IRgbColor pRgbColor2 = GetRGBColor(255, 0, 0);
            pRgbColor2.Transparency = 128;
            IAlgorithmicColorRamp pAlgorithmicColorRamp = new AlgorithmicColorRampClass();
            pAlgorithmicColorRamp.FromColor = pRgbColor1;
            pAlgorithmicColorRamp.ToColor = pRgbColor2;
            // HSV interpolation moves through hue rather than mixing RGB channels, so the steps
            // between yellow and red come out as oranges.
            pAlgorithmicColorRamp.Algorithm = esriColorRampAlgorithm.esriHSVAlgorithm;
            gradientFillSymbol = new GradientFillSymbolClass();

            // Define the symbol's attributes.
            gradientFillSymbol.ColorRamp = pAlgorithmicColorRamp;
            // Angle, percentage and interval count are fixed here, and only Style comes from the
            // caller; IntervalCount 90 splits the ramp into 90 colour bands.
            gradientFillSymbol.GradientAngle = 45;
            gradientFillSymbol.GradientPercentage = 0.9;
            gradientFillSymbol.IntervalCount = 90;
            gradientFillSymbol.Style = fillStyle;
            return gradientFillSymbol;
        }
        /// <summary>
        /// 创建线符号
        /// </summary>
        /// <param name="lRed"></param>
        /// <param name="lGreen"></param>
        /// <param name="lBlue"></param>
        /// <param name="dWidth"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        public static ISimpleLineSymbol CreateLineSymbol(int lRed, int lGreen, int lBlue, double dWidth, esriSimpleLineStyle style)
        {
            ISimpleLineSymbol lineSymbol = new SimpleLineSymbolClass();
            IRgbColor color = new RgbColorClass();
            color.Red = lRed;
            color.Green = lGreen;
            color.Blue = lBlue;
            lineSymbol.Color = color;
            // The colour is fully set before it is assigned, so the symbol gets the requested
            // channels; the style is then set on its own and does not affect colour or width.
            lineSymbol.Width = dWidth;

            object objSymbol = lineSymbol as ISymbol;
            lineSymbol.Style = style;
            return lineSymbol;
        }
        /// <summary>
        /// 创建简单的符号
        /// </summary>
        /// <param name="lRed"></param>
        /// <param name="lGreen"></param>
        /// <param name="lBlue"></param>
        /// <param name="dWidth"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        public static ISimpleMarkerSymbol CreateSimpleMarkerSymbol(int lRed, int lGreen, int lBlue, double dWidth, esriSimpleMarkerStyle style)
        {
            ISimpleMarkerSymbol markerSymbol = new SimpleMarkerSymbolClass();
            IRgbColor color = new RgbColorClass();
            color.Red = lRed;
            color.Green = lGreen;
            color.Blue = lBlue;
            markerSymbol.Color = color;
            // The parameter named dWidth is used as the marker's Size, not as a line width.
            markerSymbol.Size = dWidth;

            markerSymbol.Style = style;
            return markerSymbol;
        }
        /// <summary>
        /// 创建简单面状符号
        /// </summary>
        /// <param name="lRed"></param>
        /// <param name="lGreen"></param>
        /// <param name="lBlue"></param>
        /// <param name="dOutLineWidth"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        public static ISimpleFillSymbol CreateSimpleFillSymbol(int lRed, int lGreen, int lBlue, double dOutLineWidth, esriSimpleFillStyle style)
        {
            ISimpleFillSymbol fillSymbol = new SimpleFillSymbolClass();
            IRgbColor color = new RgbColorClass();
            color.Red = lRed;
            color.Green = lGreen;
            color.Blue = lBlue;
            fillSymbol.Color = color;
            fillSymbol.Style = style;

            // The outline is always red and drawn at the requested width whatever fill colour is
            // asked for; green and blue stay at the new colour's defaults.
            ISimpleLineSymbol pSimpleLineSymbol = new SimpleLineSymbolClass();
            IRgbColor prgbColor = new RgbColorClass();
            prgbColor.Red = 255;
            pSimpleLineSymbol.Color = prgbColor;
            pSimpleLineSymbol.Width = dOutLineWidth;
            fillSymbol.Outline = pSimpleLineSymbol;

            return fillSymbol;
        }
        /// <summary>
        /// 地图控件根据名称获取图层
        /// </summary>
        /// <param name="pMap"></param>
        /// <param name="LayerName"></param>
        /// <returns></returns>
        public static ILayer GetLayer(IMapControlDefault pMap, string LayerName)
        {
            // Layers are checked in index order. For a composite layer, only its direct children
            // are compared and the composite's own name is not, so a group whose name equals
            // LayerName is never returned.
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                if (pMap.get_Layer(i) is ICompositeLayer)
                {
                    ICompositeLayer pComposite = (ICompositeLayer)pMap.get_Layer(i);
                    for (int j = 0; j < pComposite.Count; j++)
                    {
                        // The string == comparison is exact and case-sensitive. Composites nested
                        // inside a group are compared by name only, and their children are not
                        // searched.
                        if (pComposite.get_Layer(j).Name == LayerName)
                        {
                            return pComposite.get_Layer(j);
                        }
                    }
                }
                else
                {
                    if (pMap.get_Layer(i).Name == LayerName)
                    {
                        return pMap.get_Layer(i);
                    }
                }
            }
            // Reached when nothing matches, including when the control holds no layers.
            return null;
        }
    }
}
