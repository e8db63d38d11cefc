/*
 * Declares the fill-symbol settings a PropertyGrid edits under one shared category. These cover
 * the fill style and a single color, and a gradient described by begin and end colors, angle, step
 * count and midpoint. They also cover an optional outline with its own width, style and color, and
 * transparency.
 */
using System.ComponentModel;
using System.Drawing.Design;
using ESRI.ArcGIS.Display;
using System.Drawing;
using System.Drawing.Imaging;
using ESRI.ArcGIS.Geometry;
using stdole;

namespace MarkerLib.MarkerProperties
{
    public interface IFillProperty
    {
        [Category("填充属性"), DisplayName("样式"), Description("样式")]
        FillStyle Style
        {
            get;
            set;
        }

        [Category("填充属性"), DisplayName("颜色"), Description("颜色")]
        Color Color
        {
            get;
            set;
        }

        [Category("填充属性"), DisplayName("起始颜色"), Description("起始颜色")]
        Color BeginColor
        {
            get;
            set;
        }

        [Category("填充属性"), DisplayName("结束颜色"), Description("结束颜色")]
        Color EndColor
        {
            get;
            set;
        }        

        /// <summary>
        /// Angle, Count and Middle are uint, so negative gradient values cannot be held; any
        /// narrower range is left to the implementing class.
        /// </summary>
        [Category("填充属性"), DisplayName("渐变角度"), Description("渐变角度")]
        uint Angle
        {
            get;
            set;
        }

        [Category("填充属性"), DisplayName("渐变步数"), Description("渐变步数")]
        uint Count
        {
            get;
            set;
        }        

        [Category("填充属性"), DisplayName("渐变中点"), Description("渐变中点")]
        uint Middle
        {
            get;
            set;
        }

        /// <summary>
        /// ShowOutLine is declared apart from the three outline settings below, so an outline
        /// width, style or color can stay set while the outline is switched off.
        /// </summary>
        [Category("填充属性"), DisplayName("显示边线"), Description("是否显示边线")]
        bool ShowOutLine
        {
            get;
            set;
        }

        [Category("填充属性"), DisplayName("边线宽度"), Description("边线宽度")]
        double OutLineWidth
        {
            get;
            set;
        }

        [Category("填充属性"), DisplayName("边线样式"), Description("边线样式")]
        LineStyle OutLineStyle
        {
            get;
            set;
        }
        
        [Category("填充属性"), DisplayName("边线颜色"), Description("边线颜色")]
        Color OutLineColor
        {
            get;
            set;
        }

        [Category("填充属性"), DisplayName("透明度"), Description("透明度")]
        uint Transparency
        {
            get;
            set;
        }

        /// <summary>
        /// Browsable(false) keeps Symbol out of the grid, so it is reached only from code; it is
        /// typed as the general ArcObjects ISymbol, not a fill-specific symbol interface.
        /// </summary>
        [Browsable(false)]
        ISymbol Symbol
        {
            get;
            set;
        }
    }
}
