/*
 * Builds ArcObjects display colours and symbols from plain RGB components and finds a layer by
 * name in a map control. Each symbol factory creates a new colour object and a new symbol object
 * on every call, so the caller owns an independent instance it can change freely. Channel values
 * are passed straight to the COM colour object without range checks; ArcObjects RGB channels run
 * 0–255. GetLayer searches the top-level layers and one level inside composite layers, and returns
 * the first name match.
 */
namespace ZenroZo.FrameWork
{
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Controls;

    public class AoSymbolUtil
    {
        public AoSymbolUtil()
        {
            
        }

        /// <summary>
        /// 获取RGB颜色
        /// </summary>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        /// <returns></returns>
        public static IRgbColor GetRGBColor(int red, int green, int blue)
        {
            // A new colour object is created on each call, and the three values are assigned
            // exactly as given, with no clamping.
            IRgbColor pColor = new RgbColorClass();
            pColor.Red = red;
            pColor.Green = green;
            pColor.Blue = blue;
            return pColor;
        }
        /// <summary>
        /// 创建一种渐变色
        /// </summary>
        /// <param name="fillStyle"></param>
        /// <returns></returns>
        public static IGradientFillSymbol CreateGradientFillSymbol(esriGradientFillStyle fillStyle)
        {

            // Both ends carry the same Transparency of 128, midway in the byte range, so only the
            // hue changes from yellow (255,255,0) to red (255,0,0).
            IRgbColor pStartColor = GetRGBColor(255, 255, 0);
            pStartColor.Transparency = 128;
            IRgbColor pEndColor = GetRGBColor(255, 0, 0);
            pEndColor.Transparency = 128;
            //算法色带
            IAlgorithmicColorRamp pAlgorithmicColorRamp = new AlgorithmicColorRampClass();
            pAlgorithmicColorRamp.FromColor = pStartColor;
            pAlgorithmicColorRamp.ToColor = pEndColor;
            // HSV interpolation steps through hue rather than blending RGB channels; from yellow
            // to red the hue runs from 60° down to 0°.
            pAlgorithmicColorRamp.Algorithm = esriColorRampAlgorithm.esriHSVAlgorithm;
            //渐变符号
            IGradientFillSymbol pGradientFillSymbol = new GradientFillSymbolClass();
            pGradientFillSymbol.ColorRamp = pAlgorithmicColorRamp;
            // The angle of 45 tilts the gradient diagonally, and IntervalCount 90 draws the ramp
            // as 90 discrete colour steps.
            pGradientFillSymbol.GradientAngle = 45;
            pGradientFillSymbol.GradientPercentage = 0.9;
            pGradientFillSymbol.IntervalCount = 90;
            // The caller chooses only the gradient style; the colours, angle, percentage and
            // banding are fixed by the lines above.
            pGradientFillSymbol.Style = fillStyle;
            return pGradientFillSymbol;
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
            // The colour is built inline, which gives the same result as GetRGBColor(lRed, lGreen,
            // lBlue); the width and style come straight from the arguments.
            ISimpleLineSymbol mLineSym = new SimpleLineSymbolClass();
            IRgbColor pColor = new RgbColorClass();
            pColor.Red = lRed;
            pColor.Green = lGreen;
            pColor.Blue = lBlue;
            mLineSym.Color = pColor;
            mLineSym.Width = dWidth;
            ISymbol pSym = mLineSym as ISymbol;
            mLineSym.Style = style;
            return mLineSym;
         
        }
        /// <summary>
        /// 创建点符号
        /// </summary>
        /// <param name="lRed"></param>
        /// <param name="lGreen"></param>
        /// <param name="lBlue"></param>
        /// <param name="dWidth"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        public static ISimpleMarkerSymbol CreateSimpleMarkerSymbol(int lRed, int lGreen, int lBlue, double dWidth, esriSimpleMarkerStyle style)
        {
            // dWidth becomes the marker's Size, so dWidth 8 with a circle style gives an 8-point
            // circle.
            ISimpleMarkerSymbol mLineSym = new SimpleMarkerSymbolClass();
            IRgbColor pColor = new RgbColorClass();
            pColor.Red = lRed;
            pColor.Green = lGreen;
            pColor.Blue = lBlue;
            mLineSym.Color = pColor;
            mLineSym.Size = dWidth;
            mLineSym.Style = style;
            return mLineSym;
          
        }


        /// <summary>
        /// 创建面符号
        /// </summary>
        /// <param name="lRed"></param>
        /// <param name="lGreen"></param>
        /// <param name="lBlue"></param>
        /// <param name="dOutLineWidth"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        public static ISimpleFillSymbol CreateSimpleFillSymbol(int lRed, int lGreen, int lBlue, double dOutLineWidth, esriSimpleFillStyle style)
        {
            // The fill colour and style come from the arguments, and a separately built outline is
            // attached at the end.
            ISimpleFillSymbol pFillSym = new SimpleFillSymbolClass();
            IRgbColor pColor = new RgbColorClass();
            pColor.Red = lRed;
            pColor.Green = lGreen;
            pColor.Blue = lBlue;
            pFillSym.Color = pColor;
            pFillSym.Style = style;

            ISimpleLineSymbol pOutlineSym = new SimpleLineSymbolClass();
            IRgbColor pOutlineColor = new RgbColorClass();
            // Only Red is set, so the outline is always red (255,0,0). The
            // dOutLineWidth parameter sets the outline width.
            pOutlineColor.Red = 255;
            pOutlineSym.Color = pOutlineColor;
            pOutlineSym.Width = dOutLineWidth;
            pFillSym.Outline = pOutlineSym;
            return pFillSym;
        }

        /// <summary>
        /// Walks the layers in map order and returns the first one whose Name equals LayerName by
        /// case-sensitive ==. A composite layer's own name is never compared; only its direct
        /// children are, and groups nested inside them are not searched. Returns null when nothing
        /// matches, including when the map has no layers.
        /// </summary>
        public static ILayer GetLayer(IMapControlDefault pMap, string LayerName)
        {
            ICompositeLayer pglayer;
            for (int i= 0; i < pMap.LayerCount; i++)
                if (pMap[i] is ICompositeLayer)
                {
                    pglayer = pMap[i] as ICompositeLayer;                    
                    for (int j = 0; j < pglayer.Count; j++)
                    {
                        if (pglayer.get_Layer(j).Name == LayerName)
                            return pglayer.get_Layer(j);
                    }
                }
                else
                {
                    if (pMap[i].Name == LayerName)
                        return pMap[i];
                }
            return null;
        }

        

    }
}
