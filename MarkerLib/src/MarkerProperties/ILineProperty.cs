/*
 * Declares the line-symbol settings a PropertyGrid shows under one category. These are the line's
 * width, style and color, plus an optional outline with its own width, style, color and position.
 * The Symbol member is hidden from the grid, and enumOutLinePosion lists the sides on which the
 * outline can lie.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Imaging;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using stdole;
using System.Drawing;

namespace MarkerLib.MarkerProperties
{
    public interface ILineProperty
    {
        [Category("线属性"), DisplayName("宽库"), Description("宽度")]
        double Width
        {
            get;
            set;
        }

        [Category("线属性"), DisplayName("样式"), Description("样式")]
        LineStyle Style
        {
            get;
            set;
        }

        [Category("线属性"), DisplayName("颜色"), Description("颜色")]
        Color Color
        {
            get;
            set;
        }

        [Category("线属性"), DisplayName("显示边线"), Description("是否显示边线")]
        bool ShowOutLine
        {
            get;
            set;
        }

        [Category("线属性"), DisplayName("边线宽库"), Description("边线宽度")]
        double OutLineWidth
        {
            get;
            set;
        }

        [Category("线属性"), DisplayName("边线样式"), Description("边线样式")]
        LineStyle OutLineStyle
        {
            get;
            set;
        }

        [Category("线属性"), DisplayName("边线颜色"), Description("边线颜色")]
        Color OutLineColor
        {
            get;
            set;
        }

        /// <summary>
        /// Takes one of the three sides defined by enumOutLinePosion at the end of this file.
        /// </summary>
        [Category("线属性"), DisplayName("边线位置"), Description("边线位置")]
        enumOutLinePosion OutLinePosion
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

    /// <summary>
    /// Left, Right and Both take the default values 0, 1 and 2; reordering or inserting members
    /// shifts those numbers for any code that stores or compares them as integers.
    /// </summary>
    public enum enumOutLinePosion
    { 
        Left,
        Right,
        Both
    }
}
