/*
 * Selects a map sheet by clicking. A mouse-down converts the screen point to map coordinates,
 * finds the first INDEX500 feature whose shape intersects it, and passes that polygon with the
 * modifier flags to a RalveDex helper's SetClipGeometry. OnCreate must first capture an
 * IMapControlDefault hook; clicks are ignored until then. The pressed state is shared through
 * Global.CheckButtonName, which OnClick sets to "PointTool", so the tool shows as checked until
 * other code changes that name.
 */
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZenroZo.RalveDex
{
    public partial class PointTool : BaseTool
    {
        #region 变量
        /// <summary>
        /// 选择光标
        /// </summary>
        private System.Windows.Forms.Cursor m_SelectCur;
       
        #endregion

        #region 类构造
        /// <summary>
        /// 类构造
        /// </summary>
        public PointTool()
        {
            m_pMapControl = null;
            m_SelectCur = null;
            try
            {
                //加载自定义的鼠标形状，如果路径不正确，则启用缺省形状
                m_SelectCur = new System.Windows.Forms.Cursor(this.GetType().Assembly.GetManifestResourceStream("ZenroZo.RalveDex.SelectTool.cur"));
            }
            catch
            {
                // Leaving the cursor null makes the Cursor property return 0.
                m_SelectCur = null;
            }
            base.m_caption = "点调图";  //localizable text
            base.m_category = "ZenroZo RalveDex";
            m_message = "点调图";  //localizable text
            m_name = "点调图";   //unique id, non-localizable
            m_toolTip = "点调图";  //localizable text
        }
        #endregion

        #region 事件
        /// <summary>
        /// 按钮点击后，执行的程序
        /// </summary>
        /// <param name="hook"></param>
        public override void OnCreate(object hook)
        {
            // Any other hook type leaves m_pMapControl null, so OnMouseDown returns at once.
            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
        }
        /// <summary>
        /// 鼠标在图像窗口按下的执行事件
        /// </summary>
        /// <param name="Button"></param>
        /// <param name="Shift"></param>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            if (m_pMapControl == null) return;
            IPoint pPoint;//要素的图形,和主控动态区域的图形
            IPolygon pPolygon;
            // ToMapPoint turns the pixel position X, Y into a point in map coordinates, which is
            // what the spatial filter below needs.
            pPoint = m_pMapControl.ToMapPoint(X, Y);   
            // The cast yields null when the shape is not a polygon, and empty polygons are
            // rejected as well, so only a real sheet outline reaches SetClipGeometry.
            pPolygon = GetTFByPoint(pPoint) as IPolygon;
            if (pPolygon != null && pPolygon.IsEmpty != true)
            {
                RalveDex ml = new RalveDex();
                ml.MapControlObj = m_pMapControl;
                // Shift carries the modifier-key state of the click, which the status message ties
                // to selecting several sheets with Ctrl.
                ml.SetClipGeometry(pPolygon, Shift);
                ZenroZo.FrameWork.Global.OutputMessage(this, "点击图幅调图完成");
            }
        }
        /// <summary>
        /// 根据点获取图廓线
        /// </summary>
        /// <param name="pMouseDownPnt"></param>
        /// <returns></returns>
        private IGeometry GetTFByPoint(IPoint pMouseDownPnt)
        {
            // A class already reachable by name is tried first; only if that gives null is
            // INDEX500 opened from the SDE workspace.
            IFeatureClass pFeatureClass = GetClassByName("INDEX500");
            if (pFeatureClass == null)
            {
                pFeatureClass = FrameWork.Global.SdeFeatureWorkspace.OpenFeatureClass("INDEX500");
                if (pFeatureClass == null)
                {
                    XtraMessageBox.Show("找不到“图幅结合表” 图层！ ", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            // Any sheet that intersects the point matches. Only the first feature from the cursor
            // is read, so a click on a border shared by two sheets picks whichever the cursor
            // returns first.
            ISpatialFilter sf = new SpatialFilterClass();
            sf.Geometry = pMouseDownPnt as IGeometry;
            sf.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            IFeatureCursor pFeatCursor = pFeatureClass.Search(sf, false);
            IFeature pFeature = pFeatCursor.NextFeature();
            // The cursor is released right after its single read; the feature it returned is still
            // used below for its Shape.
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatCursor);
            if (pFeature != null)
                return pFeature.Shape;
            return null;
        }
        /// <summary>
        /// 点击按钮
        /// </summary>
        public override void OnClick()
        {
            // The message explains that a left click selects one sheet and holding Ctrl selects
            // several.
            ZenroZo.FrameWork.Global.OutputMessage(this, "点击图幅调图:点击鼠标左键,或者按Ctrl进行多幅调图");
            // Checked compares against this same string, so this name must match the one tested
            // there.
            ZenroZo.FrameWork.Global.CheckButtonName = "PointTool";//设置按钮命令名                       
        }
        /// <summary>
        /// 鼠标在图像窗口中移动时触发的事件
        /// </summary>
        /// <param name="Button"></param>
        /// <param name="Shift"></param>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        public override void OnMouseMove(int Button, int Shift, int X, int Y)
        {

        }
        #endregion

        #region 属性
        /// <summary>
        /// 返回光标句柄
        /// </summary>
        public override int Cursor
        {
            get
            {
                // The handle is passed as an int, and 0 is returned when no custom cursor was
                // loaded.
                if (m_SelectCur != null)
                    return m_SelectCur.Handle.ToInt32();
                else
                    return 0;
            }
        }
        /// <summary>
        /// 判断按钮是否点下
        /// </summary>
        public override bool Checked
        {
            get
            {
                if (ZenroZo.FrameWork.Global.CheckButtonName == "PointTool")
                    return true;
                else
                    return false;
            }
        }
        #endregion
    }
}
