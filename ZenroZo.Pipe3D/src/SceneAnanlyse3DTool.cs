/*
 * Map tool that lets the user drag a rectangle on the map control and then opens a 3D scene form
 * for that extent. OnClick writes this tool's name into Global.CheckButtonName, which Checked
 * compares against. OnMouseDown converts the press to a map point, and OnMouseMove creates the
 * envelope feedback on the first move with Button 1 and then tracks the cursor. OnMouseUp stops
 * the feedback, passes the control and envelope to frmPipeScene2, and then clears the drag state.
 * The fields m_point, m_isMouseDown and m_feedbackEnv carry the drag across these calls.
 */
using System;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ZenroZo.FrameWork;
namespace ZenroZo.Pipe3D
{
    public class SceneAnanlyse3DTool : BaseTool
    {
        /// <summary>
        /// Stays null when the hook is not an IMapControlDefault. OnMouseDown then records nothing,
        /// and the mouse handlers do nothing.
        /// </summary>
        private IMapControlDefault m_pMapControl = null;
        private INewEnvelopeFeedback m_feedbackEnv;
        /// <summary>
        /// Holds the anchor until the feedback starts, and after that the latest cursor position.
        /// </summary>
        private IPoint m_point;
        private bool m_isMouseDown;
        System.Collections.ArrayList arraylayer = null;
        public SceneAnanlyse3DTool()
        {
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
            if (m_pMapControl != null)
            {

                // Pixel position converted to map coordinates, which becomes the anchor passed to
                // Start.
                m_point = m_pMapControl.ActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(X, Y);
                m_isMouseDown = true;
            }
        }
        public override void OnClick()
        {
            ZenroZo.FrameWork.Global.OutputMessage(this, "三维场景分析：按下鼠标左键，绘制矩形，设定要分析的范围");

            ZenroZo.FrameWork.Global.CheckButtonName = "SceneAnanlyse3DTool"; //设置按钮状态
        }
        #region overridden properties
        /// <summary>
        /// Returns true only while the global name equals this exact string, which OnClick sets.
        /// </summary>
        public override bool Checked
        {

            get
            {
                if (ZenroZo.FrameWork.Global.CheckButtonName == "SceneAnanlyse3DTool")
                    return true;
                else
                    return false;
            }
        }

        public override void OnMouseMove(int Button, int Shift, int X, int Y)
        {
            if (!m_isMouseDown)
                return;

            // The feedback is created lazily on the first move with Button 1. A click without any
            // movement leaves it null, so OnMouseUp opens no form.
            if (m_feedbackEnv == null && Button == 1)
            {
                m_feedbackEnv = new NewEnvelopeFeedbackClass();
                m_feedbackEnv.Display = m_pMapControl.ActiveView.ScreenDisplay;
                m_feedbackEnv.Start(m_point);
            }

            // This overwrites the anchor. It is safe because Start has already received it.
            m_point = m_pMapControl.ActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(X, Y);
            if (m_feedbackEnv != null)
                m_feedbackEnv.MoveTo(m_point);

            if (m_pMapControl != null)
                m_pMapControl.MousePointer = esriControlsMousePointer.esriPointerCrosshair;
        }

        public override void OnMouseUp(int Button, int Shift, int X, int Y)
        {
            if (Button == 1 && m_feedbackEnv != null)
            {
                IPoint pt = m_pMapControl.ActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(X, Y);
                if (m_feedbackEnv != null)
                {
                    // The envelope spans from the Start point to the last MoveTo position.
                    IEnvelope pEnvelope = m_feedbackEnv.Stop();
                    frmPipeScene2 f = new  frmPipeScene2();
                    f.MapControl = m_pMapControl;
                    f.Extent = pEnvelope;
                    f.Show3DView();
                }
            }
            if (m_pMapControl != null)
                m_pMapControl.MousePointer = esriControlsMousePointer.esriPointerArrow;
            // State is reset even after other buttons, so the next press starts a fresh rectangle.
            m_feedbackEnv = null;
            m_isMouseDown = false;
        }
        /// <summary>
        /// Always enabled. Availability does not depend on map state.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return true;
            }
        }
 
        #endregion
    }


    #region Structs
    /// <summary>
    /// Mirrors tagRECT's four ints. C# structs default to sequential layout, but no Pack value is
    /// set here.
    /// </summary>
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    #endregion
}
