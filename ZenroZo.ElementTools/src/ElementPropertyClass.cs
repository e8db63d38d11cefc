/*
 * Edits an existing text graphic. A click finds the first element within 5 points of the cursor,
 * and if it is a text element, a FormTextElement dialog edits it. The original element is then
 * removed and the form's element is added back at index 0.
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
    public class ElementPropertyClass : BaseTool
    {
        private IMapControlDefault m_pMapControl = null;

        public ElementPropertyClass()
        {
   
        }

        public override void OnCreate(object hook)
        {
            m_pMapControl = hook as IMapControlDefault;
        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
    
            IPoint pPoint = m_pMapControl.ToMapPoint(X, Y);
            IGraphicsContainer pG = m_pMapControl.ActiveView.GraphicsContainer;
            // Converts 5 screen points to map units, so the pick tolerance stays the same on
            // screen at any zoom.
            double searchDistance = m_pMapControl.ActiveView.ScreenDisplay.DisplayTransformation.FromPoints(5);
            IEnumElement pElement = pG.LocateElements(pPoint, searchDistance); 
            IElement pE = pElement == null ? null : pElement.Next();
            if (pE != null)
            {
                IElement pNewE = null;
                if (pE is ITextElement)
                {
                    FormTextElement pF = new FormTextElement();
                    pF.pElement = pE ;

                    // The dialog result is not checked: the element is deleted and the form's
                    // pElement is re-added either way.
                    pF.ShowDialog();
                    pG.DeleteElement(pE);
                    pNewE = pF.pElement;
                    pG.AddElement(pNewE, 0); 
                }
            }
            // Refreshes graphics over the full extent, even when no element was found.
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_pMapControl.ActiveView.FullExtent);
        }


        #region Overridden Class Methods

        /// <summary>
        /// Occurs when this tool is de-activated
        /// </summary>
        public override bool Deactivate()
        {
            // Returning true lets the tool be switched off at any time.
            return true;
        }

        public override void OnClick()
        {
            ZenroZo.FrameWork.Global.OutputMessage(this, @"修改标注： 鼠标左键点击需修改的标注");
        }

        #endregion
    }
}
