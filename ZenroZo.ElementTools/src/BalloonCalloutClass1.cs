/*
 * A map tool that places a balloon-callout text element. On mouse down the user traces a line on
 * the map control; its first vertex becomes the balloon's anchor, its last vertex becomes the text
 * position, and a TextForm dialog supplies the text. OnCreate must run first, because it stores
 * the hook as the map control that OnMouseDown uses. OnClick posts a prompt and writes this tool's
 * name into Global.CheckButtonName, and Checked reports true while that name is still stored
 * there.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ZenroZo.FrameWork;

namespace ZenroZo.ElementTools
{[Guid("ded9fc06-45e6-4601-a5d2-6e814aebce65")]
    [ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public class BalloonCalloutClass1 : BaseTool
{
 
    /// <summary>
    /// Set from the hook in OnCreate; it is null if the hook is not an IMapControlDefault.
    /// </summary>
    private IMapControlDefault m_pMapControl = null;
    public BalloonCalloutClass1()
    {
        
    }

    public override void OnCreate(Object hook)
    {
        m_pMapControl = hook as IMapControlDefault;
        
           
    }
   
    public override void OnMouseDown(int Button, int Shift, int X, int Y)
    {
        // TrackLine lets the user draw a line and returns it, and the check below skips any trace
        // with fewer than two vertices.
        IPolyline pPl = m_pMapControl.TrackLine() as IPolyline;
        IPointCollection pPolyPoints = pPl as IPointCollection;
        if (pPolyPoints.PointCount >= 2)
        {
            //创建一个新的IBalloonCallout对象
            IBalloonCallout pBalloonCallout = new ESRI.ArcGIS.Display.BalloonCalloutClass();
            pBalloonCallout.AnchorPoint = pPolyPoints.get_Point(0);
            pBalloonCallout.LeaderTolerance = 0;
            //Place TextElement object on graphics layer to show the callout in action
            ITextElement pEle = new TextElementClass();
            IElement pElemment = pEle as IElement;
             ITextSymbol pTxtSymbol=pEle.Symbol;
                IFormattedTextSymbol pFormTextSymbol=new TextSymbolClass();
            // The balloon is drawn as the background of a fresh text symbol, and that symbol then
            // replaces the element's own symbol.
            pFormTextSymbol.Background = pBalloonCallout as ITextBackground;
            pEle.Symbol = pFormTextSymbol;
            TextForm T = new TextForm();
            // Cancelling returns before anything is added; OK with an empty label still adds the
            // element, with whatever text it already held.
            if (T.ShowDialog() == DialogResult.OK)
            {
               
                if (T.Label.Length > 0)
                    pEle.Text = T.Label;
            }
            else
               
                return;

            // Example: a trace with 3 vertices puts the anchor at vertex 0 and the text at vertex
            // 2.
            pElemment.Geometry = pPolyPoints.get_Point(pPolyPoints.PointCount - 1); 
            m_pMapControl.ActiveView.GraphicsContainer.AddElement(pEle as IElement, 0);
            // Only the graphics phase is redrawn, within the current extent, so the new callout
            // appears.
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_pMapControl.Extent);
           
        }
    } 
    public  override void OnMouseUp(int Button, int Shift, int X, int Y)
    {
        base.OnMouseUp(Button, Shift, X, Y);
    }

    public  override void OnMouseMove(int Button, int Shift, int X, int Y)
    {
        base.OnMouseMove(Button, Shift, X, Y);
    }
    public override int Cursor
    {
        get
        {
            return base.Cursor;
        }
    }
    public override void OnClick()
    {
        Global.OutputMessage(this, "标注： 选择标注的起点和终点，填写标注内容");
        Global.CheckButtonName = "BalloonCalloutClass1";
    }
    public override bool Checked
    {
        get
        {
            if (Global.CheckButtonName == "BalloonCalloutClass1")
                return true;
            else
                return false;

        }

    }
}
}
