/*
 * Declares the text-symbol settings a PropertyGrid shows under one category. These are size,
 * angle, color, font and the text itself, plus horizontal and vertical alignment using ArcObjects
 * enums and a reading direction. They also cover font style flags, optional shadow and frame
 * effects with their colors, and a background color. Symbol is hidden from the grid with
 * Browsable(false).
 */
using System.Drawing;
using ESRI.ArcGIS.Display;
using System.Drawing.Imaging;
using ESRI.ArcGIS.Geometry;
using System.ComponentModel;

using stdole;

namespace MarkerLib.MarkerProperties
{
    public interface ITextProperty
    {
        [Category("文字属性"), DisplayName("大小"), Description("文字大小")]
        double Size
        {
            get;
            set;
        }

        [Category("文字属性"), DisplayName("角度"), Description("文字角度")]
        double Angle
        {
            get;
            set;
        }

        [Category("文字属性"), DisplayName("颜色"), Description("文字颜色")]
        Color Color
        {
            get;
            set;
        }

        /// <summary>
        /// TextFont overlaps FontName, Bold, Italic, Underline, Strikeout and, through its own
        /// size, Size; the interface declares them separately and does not say which takes
        /// precedence, so an implementation has to keep them consistent.
        /// </summary>
        [Category("文字属性"), DisplayName("字体"), Description("字体")]
        Font TextFont
        {
            get;
            set;
        }

        [Category("文字属性"), DisplayName("文本"), Description("文本")]
        string Text
        {
            get;
            set;
        }

        [Category("文字属性"), DisplayName("水平对齐方式"), Description("水平对齐方式")]
        esriTextHorizontalAlignment HAlignment
        {
            get;
            set;
        }

        [Category("文字属性"), DisplayName("垂直对齐方式"), Description("垂直对齐方式")]
        esriTextVerticalAlignment VAlignment
        {
            get;
            set;
        }       

        /// <summary>
        /// RightToLeft is a bool, so it only chooses between two reading directions.
        /// </summary>
        [Category("文字属性"), DisplayName("文本排列方式"), Description("文本排列方式")]
        bool RightToLeft
        {
            get;
            set;
        }

        [Category("文字属性"), DisplayName("文本字体名称"), Description("文本字体名称")]
        string FontName
        {
            get;
            set;
        }

        [Category("文字属性"), DisplayName("文本是否加粗"), Description("文本是否加粗")]
        bool Bold
        {
            get;
            set;
        }

        [Category("文字属性"), DisplayName("文本是否倾斜"), Description("文本是否倾斜")]
        bool Italic
        {
            get;
            set;
        }

        [Category("文字属性"), DisplayName("文本是否有下划线"), Description("文本是否有下划线")]
        bool Underline
        {
            get;
            set;
        }

        [Category("文字属性"), DisplayName("文本是否有删除线"), Description("文本是否有删除线")]
        bool Strikeout
        {
            get;
            set;
        }

        /// <summary>
        /// Shadow and Frame each pair a flag with a color, and the color members stay settable
        /// whether or not their flag is on.
        /// </summary>
        [Category("文字属性"), DisplayName("文本是否有阴影"), Description("文本是否有阴影")]
        bool Shadow
        {
            get;
            set;
        }

        [Category("文字属性"), DisplayName("文本的阴影颜色"), Description("文本的阴影颜色")]
        Color ShadowColor
        {
            get;
            set;
        }

        [Category("文字属性"), DisplayName("文本是否镶边"), Description("文本是否镶边")]
        bool Frame
        {
            get;
            set;
        }

        [Category("文字属性"), DisplayName("文本的镶边颜色"), Description("文本的镶边颜色")]
        Color FrameColor
        {
            get;
            set;
        }

        /// <summary>
        /// BackColor has no on/off flag of its own, unlike the shadow and frame colors.
        /// </summary>
        [Category("文字属性"), DisplayName("文本的背景颜色"), Description("文本的背景颜色")]
        Color BackColor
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
