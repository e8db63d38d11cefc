/*
 * Map tool that identifies pipe features from graphic elements under a click. The caller supplies,
 * through IdentifyHash, a table mapping drawn elements to features. Each mouse press looks up the
 * elements near the point and shows the first mapped feature in a single reused PipeIdentifyForm.
 * OnCreate decides whether the map control or the page layout control drives the lookup, so it
 * must run before clicks are handled.
 */
using System.Collections;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Geodatabase;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;

namespace ZenroZo.PipeTools.公用
{
    partial class PipeIdentifyTool : BaseTool
    {
        private IPageLayoutControlDefault m_pPageLayoutControl;
        private PipeIdentifyForm form;
        private Hashtable clIdentifyHash;
        public PipeIdentifyTool()
        {
            m_pMapControl = null;
            m_pPageLayoutControl = null;
            // Created once and reused; each click hides it and then refills its Feature.
            form = new PipeIdentifyForm();
        }

        public override void OnCreate(object hook)
        {
            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
            else if (hook is IPageLayoutControlDefault)
            {
                m_pPageLayoutControl = hook as IPageLayoutControlDefault;
            }
        }

        public Hashtable IdentifyHash
        {
            set { clIdentifyHash = value; }
        }
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            form.Hide();
            if (m_pMapControl!=null)
            {
                IPoint ppoint = m_pMapControl.ToMapPoint(X, Y);
                // Search tolerance is 2 screen points converted to map units, so it covers more
                // map distance as the view zooms out.
                double dbsize = m_pMapControl.ActiveView.ScreenDisplay.DisplayTransformation.FromPoints(2);
                IEnumElement elementarry = m_pMapControl.ActiveView.GraphicsContainer.LocateElements(ppoint, dbsize);
                IElement element = elementarry.Next();
                while (element!=null)
                {
                    // Elements not in the table give null and are skipped, so other graphics can
                    // overlap the click without being identified.
                    IFeature feaEle = clIdentifyHash[element] as IFeature;
                    if (feaEle!=null)
                    {
                        // Flashes the element's geometry twice at 200 ms intervals; the
                        // page-layout branch shows the form without flashing.
                        m_pMapControl.FlashShape(element.Geometry, 2, 200, System.Reflection.Missing.Value);
                        form.Feature = feaEle;
                        form.Show();
                        break;

                    }
                    else
                    {
                        element = elementarry.Next();
                    }
                }
            }
            else if (m_pPageLayoutControl != null)
            {
                // Uses the focus map's own view so the click is converted to map coordinates
                // rather than page coordinates.
                IActiveView pActiveView = m_pPageLayoutControl.ActiveView.FocusMap as IActiveView;
                IPoint ppoint = pActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(X, Y);
                double dbsize = pActiveView.ScreenDisplay.DisplayTransformation.FromPoints(2);
                IEnumElement elementarry = pActiveView.GraphicsContainer.LocateElements(ppoint, dbsize);
                IElement element = elementarry.Next();
                while (element != null)
                {
                    IFeature feaEle = clIdentifyHash[element] as IFeature;
                    if (feaEle != null)
                    {
                        form.Feature = feaEle;
                        form.Show();
                        break;

                    }
                    else
                    {
                        element = elementarry.Next();
                    }
                }
            }
        }

    }
}
