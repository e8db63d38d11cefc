/*
 * Declares the point-symbol settings a PropertyGrid shows under one category: Size, Height, Width,
 * a FixedSize flag, rotation angle and color, plus a Symbol member that Browsable(false) keeps out
 * of the grid.
 */
using System.ComponentModel;
using ESRI.ArcGIS.Display;
using System.Drawing.Imaging;
using ESRI.ArcGIS.Geometry;
using System.Drawing;

namespace MarkerLib.MarkerProperties
{
    public interface IMarkerProperty
    {
        [Category("点属性"), DisplayName("大小"), Description("符号大小")]
        double Size
        {
            get;
            set;
        }

        /// <summary>
        /// Height and Width are int while Size is double, so the two dimensions hold whole units
        /// only.
        /// </summary>
        [Category("点属性"), DisplayName("高度"), Description("符号高度")]
        int Height
        {
            get;
            set;
        }

        [Category("点属性"), DisplayName("宽度"), Description("符号宽度")]
        int Width
        {
            get;
            set;
        }

        [Category("点属性"), DisplayName("固定大小"), Description("依比例尺")]
        bool FixedSize
        {
            get;
            set;
        }

        [Category("点属性"), DisplayName("角度"), Description("符号角度")]
        double Angle
        {
            get;
            set;
        }

        [Category("点属性"), DisplayName("颜色"), Description("符号颜色")]
        System.Drawing.Color Color
        {
            get;
            set;
        }

        [Browsable(false)]
        ISymbol Symbol
        {
            get;
            set;
        }
    }
}
