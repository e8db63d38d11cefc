/*
 * Deletes every graphic element currently selected in the hooked map. Enabled does more than
 * report a state: it casts the map to its graphics container and selection interfaces and stores
 * both in the fields. It returns true only when a map control is hooked, the map has at least one
 * layer and at least one element is selected. OnClick then walks that stored selection, removes
 * each element and redraws the graphics. OnClick therefore relies on Enabled having been evaluated
 * first.
 */
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using System.Drawing;
using ZenroZo.FrameWork;
using System.Windows.Forms;
using DevExpress.XtraTab;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 删除图元类
    /// </summary>
    public partial class DeleteElementClass : ICommand
    {
        /// <summary>
        /// Assigned only inside Enabled, so it stays null until Enabled has run with a map present.
        /// OnClick reads its SelectedElements without checking for null.
        /// </summary>
        private IGraphicsContainerSelect pGraphicSelect = null;
        private IGraphicsContainer pGraphicsContainer = null;

        public DeleteElementClass()
        {

        }
        public void OnClick()
        {
            IEnumElement pElements = pGraphicSelect.SelectedElements;
            pElements.Reset();
            IElement pElement = pElements.Next();
            while (pElement != null)
            {
                pGraphicsContainer.DeleteElement(pElement);
                pElement = pElements.Next();
            }
            // Redraws only the graphics draw phase. The null data and null envelope refresh the
            // whole visible extent without redrawing layer features.
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
        }
        public string Message
        {
            get {return null;}
        }
        public int Bitmap
        {
            get { return 0; }
        }
        public void OnCreate(object hook)
        {
            IHookHelper hookHelper = new HookHelperClass();
            hookHelper.Hook = hook;

            if (hook is IMapControlDefault)
                m_pMapControl = hook as IMapControlDefault;
        }
        public string Caption
        {
            get { return "删除标注"; }
        }
        public string Tooltip
        {
            get { return null; }
        }
        public int HelpContextID
        {
            get { return 0; }
        }
        public string Name
        {
            get { return "删除标注"; }
        }
        public bool Checked
        {
            get { return false; }
        }
        public bool Enabled
        {
            get
            {
                // Example: a hooked map control with two layers and one selected element gives
                // true. With zero layers it gives false and leaves both fields as they were.
                if (m_pMapControl != null && m_pMapControl.LayerCount > 0)
                {
                    pGraphicsContainer = m_pMapControl.Map as IGraphicsContainer;

                    pGraphicsContainer.Reset();
                    pGraphicSelect = pGraphicsContainer as IGraphicsContainerSelect;

                    if (pGraphicSelect.ElementSelectionCount > 0)
                    {

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        public string HelpFile
        {
            get { return null; }
        }
        public string Category
        {
            get { return "BELNOREL"; }
        }
    }
}
