/*
 * Lets the user drag a line on the map and turns it into a text graphic with a balloon callout.
 * The first vertex of the line becomes the callout's anchor, the last vertex places the text, and
 * the text itself comes from a TextForm dialog. OnClick writes this tool's name into the shared
 * Global.CheckButtonName, and Checked reads that value back to report whether this tool is the
 * active one.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;

using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

using System.Windows.Forms; 

namespace ZenroZo.ElementTools
{
    public class BalloonCalloutClass : BaseTool
    {
        /// <summary>
        /// Taken from the hook in OnCreate; the mouse handler reads the active view and graphics
        /// container through it.
        /// </summary>
        private IMapControlDefault m_pMapControl = null;

        public BalloonCalloutClass()
        {
            m_name = "BalloonCalloutClass";
        }

        public override void OnCreate(object hook)
        {
            m_pMapControl = hook as IMapControlDefault;
        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            // TrackLine waits while the user draws; a line with fewer than two vertices adds
            // nothing.
            IPolyline pLine = m_pMapControl.TrackLine() as IPolyline;
            IPointCollection pPointColl = pLine as IPointCollection;
            if (pPointColl.PointCount >= 2)
            {

                // The callout becomes the text symbol's background, so the balloon runs from its
                // anchor at the first vertex to the text position set further down.
                ICallout pCallout = new ESRI.ArcGIS.Display.BalloonCalloutClass();
                pCallout.AnchorPoint = pPointColl.get_Point(0);
                pCallout.LeaderTolerance = 0;

                ITextElement pTextElement = new TextElementClass();
                IElement pEle = pTextElement as IElement;

                ITextSymbol pTextSy = pTextElement.Symbol;
                IFormattedTextSymbol pSy = new TextSymbolClass();
                pSy.Background = pCallout as ITextBackground;
                pTextElement.Symbol = pSy as ITextSymbol;

                TextForm frmText = new TextForm();
                // Cancelling the dialog returns before anything is added to the graphics
                // container; an OK with an empty label keeps the element but this code sets no
                // text on it.
                if (frmText.ShowDialog() == DialogResult.OK)
                {
                    if (frmText.Label.Length > 0)
                        pTextElement.Text = frmText.Label;
                }
                else
                    return;

                // The text sits at the last vertex, e.g. a line clicked at A, B, C anchors the
                // balloon at A and writes the text at C.
                pEle.Geometry = pPointColl.get_Point(pPointColl.PointCount - 1);
                m_pMapControl.ActiveView.GraphicsContainer.AddElement(pTextElement as IElement, 0);
                // Only the graphics phase is redrawn, limited to the control's current extent.
                m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_pMapControl.Extent);
            }
        }


        #region Overridden Class Methods

        public override void OnMouseUp(int Button, int Shift, int X, int Y)
        {
            base.OnMouseUp(Button, Shift, X, Y);

        }

        public override void OnMouseMove(int Button, int Shift, int X, int Y)
        {
            base.OnMouseMove(Button, Shift, X, Y);
        }

        public override int Cursor
        {
            get { return base.Cursor; }
        }

        public override void OnClick()
        {
            ZenroZo.FrameWork.Global.OutputMessage(this, @"标注： 选择标注的起点和终点，填写标注内容");
            ZenroZo.FrameWork.Global.CheckButtonName = "BalloonCalloutClass";
            m_name = "BalloonCalloutClass";


        }


        public override bool Checked
        {
            get
            {
                if (ZenroZo.FrameWork.Global.CheckButtonName == "BalloonCalloutClass")
                    return true;
                else
                    return false;
            }
        }

        #endregion
    }
}
