/*
 * A map tool that buffers a line the user draws into a polygon and hands that polygon to RalveDex
 * as its clip geometry. A mouse press tracks a polyline, asks for a buffer distance through
 * FormBufferSize, and clips only when the dialog is confirmed and the buffer is non-empty. OnClick
 * writes usage instructions and stores "LineTool" in FrameWork.Global.CheckButtonName, which the
 * Checked property compares against to show the button as pressed.
 */
using System;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Geometry;
using System.Windows.Forms;


namespace ZenroZo.RalveDex
{
    public partial class LineTool : BaseTool
    {
        private Cursor m_SelectCur;
        public LineTool()
        {
            m_pMapControl = null;

            //import cur file to instantiate cursor object
            m_SelectCur = null;
            // On failure the cursor stays null and the Cursor property falls back to 0.
            try
            {
                m_SelectCur = new Cursor(this.GetType().Assembly.GetManifestResourceStream(
                       "ZenroZo.RalveDex.SelectTool.cur"));
            }
            catch
            {
                m_SelectCur = null;
            }

            base.m_caption = "线段调图";
            base.m_category = "ZenroZo RalveDex";
            base.m_message = "线段调图";
            base.m_name = "线段调图";
            base.m_toolTip = "线段调图";
        }

        public override void OnCreate(object hook)
        {
            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            IPolyline pLine = m_pMapControl.TrackLine() as IPolyline;
            if (pLine != null)
            {               
                FormBufferSize dlg = new FormBufferSize();
                // Cancelling the dialog discards the drawn line without clipping anything.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    double d = dlg.BufferSize;
                    ITopologicalOperator pTopo = pLine as ITopologicalOperator;
                    // The distance is in the units of the line's spatial reference; for example,
                    // 50 gives an area reaching 50 units to either side of the line.
                    IPolygon pPolygon = pTopo.Buffer(d) as IPolygon;
                    if (pPolygon != null && !pPolygon.IsEmpty)
                    {
                        RalveDex melvatiaLoad = new RalveDex();
                        melvatiaLoad.MapControlObj = m_pMapControl; //把mapcontrol的对象传给dciLoad，便于进行地图类的操作           
                        // Passes 0 rather than this press's Shift, so no modifier-key state
                        // reaches SetClipGeometry from this tool.
                        melvatiaLoad.SetClipGeometry(pPolygon, 0);
                    }
                }
            }
        }

        public override int Cursor
        {
            get
            {
                //设置鼠标形状
                //对应.cur文件
                if (m_SelectCur != null)
                    return m_SelectCur.Handle.ToInt32();
                else
                    return 0;
            }
        }

        /// <summary>
        /// Reads the shared name that OnClick sets, so this button shows as checked only until
        /// another tool stores a different name.
        /// </summary>
        public override bool Checked
        {
            get
            {
                if (FrameWork.Global.CheckButtonName == "LineTool")
                    return true;
                else
                    return false;
            }
        }

        public override void OnClick()
        {
            FrameWork.Global.OutputMessage(this, "线缓冲调图： 按下鼠标左键,拖动绘制线段，并设置缓冲半径，进行调图");
            FrameWork.Global.CheckButtonName = "LineTool";
        }
    }
}
