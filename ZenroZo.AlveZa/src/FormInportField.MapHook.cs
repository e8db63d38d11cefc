/*
 * Ties the form to a map control. The constructor subscribes to the map's mouse-down events, and
 * FormClosing removes the same handler, so the handler receives map presses only while the form is
 * open.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;

namespace ZenroZo.AlveZa
{
    public partial class FormInportField
    {
        private IMapControlDefault m_pMapControl;
        /// <summary>
        /// 在地图上画出的统计范围（矩形或多边形）
        /// </summary>
        private IGeometry m_Geometry;

        /// <summary>
        /// hook 为地图控件；窗体打开期间在地图上按下鼠标即按所选形状画统计范围
        /// </summary>
        public FormInportField(object hook)
        {
            InitializeComponent();
            m_pMapControl = hook as IMapControlDefault;
            pMapEvents = hook as IMapControlEvents2_Event;
            // If the hook does not expose the map events, no handler is attached, and closing has
            // nothing to remove.
            if (pMapEvents != null)
                pMapEvents.OnMouseDown += new IMapControlEvents2_OnMouseDownEventHandler(pMapEvents_OnMouseDown);
        }

        private void FormInportField_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (pMapEvents != null)
                pMapEvents.OnMouseDown -= new IMapControlEvents2_OnMouseDownEventHandler(pMapEvents_OnMouseDown);
        }
    }
}
