/*
 * Contract for point-symbol settings, implemented by BaseMarkerProperty. It covers size, color, a
 * fixed-size flag and angle, each readable and writable, plus an ISymbol reference that the
 * implementing class keeps out of persistence and copying.
 */
using ESRI.ArcGIS.esriSystem;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
namespace MarkerLib.MarkerProperties
{
    /// <summary>
    /// 点符号属性接口
    /// </summary>
    public interface IMarkerProperty
    {
        /// <summary>
        /// 大小
        /// </summary>
        double Size
        {
            get;
            set;
        }
        /// <summary>
        /// 颜色
        /// </summary>
        System.Drawing.Color Color
        {
            get;
            set;
        }

        /// <summary>
        /// 固定大小
        /// </summary>
        bool FixedSize
        {
            get;
            set;
        }

        /// <summary>
        /// 角度
        /// </summary>
        double Angle
        {
            get;
            set;
        }

        ISymbol Symbol
        {
            get;
            set;
        }
    }
}
