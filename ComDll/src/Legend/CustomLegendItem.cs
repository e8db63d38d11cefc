/*
 * Lays out one legend entry built from a group element whose first child is the symbol patch and
 * whose second is the text label. AutoDraw moves things in a fixed order. First the patch is sized
 * or placed by geometry type. Then the label is shifted to the right of the patch. Last, the whole
 * group is moved so the lower-left corner of its envelope sits at the origin. The label step reads
 * the patch envelope after the patch step has changed it, so the order matters.
 */
using System;
using ESRI.ArcGIS.Geometry;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;

namespace ComDll.Legend
{
    public class CustomLegendItem
    {
        private IElement m_groupElement;
        private esriGeometryType m_legendType;
        private IElement m_patchElement;
        private IElement m_labelElement;
        private CustomLegend m_CustomLegend;

        public IElement m_GroupElement
        {
            set { m_groupElement = value; }
            get { return m_groupElement; }
        }

        public esriGeometryType m_LegendType
        {
            set { m_legendType = value; }
            get { return m_legendType; }
        }

        public IElement m_PatchElement
        {
            set { m_patchElement = value; }
            get { return m_patchElement; }
        }

        public IElement m_LabelElement
        {
            set { m_labelElement = value; }
            get { return m_labelElement; }
        }

        /// <summary>
        /// Needs a group element with at least two children. Child 0 becomes the patch and child 1
        /// becomes the label. The owning legend supplies the page layout used to measure the label
        /// text.
        /// </summary>
        public CustomLegendItem(IElement groupelement, esriGeometryType gtype,CustomLegend customLegend)
        {
            m_groupElement = groupelement;
            m_legendType = gtype;
            m_patchElement = (groupelement as IGroupElement).get_Element(0);
            m_LabelElement = (groupelement as IGroupElement).get_Element(1);
            m_CustomLegend = customLegend;
        }

        /// <summary>
        /// Runs the steps as patch, then label, then group. Each later step depends on the geometry
        /// left by the earlier ones.
        /// </summary>
        public void AutoDraw()
        {
            try
            {
                DrawPatch();
                DrawLabel();

                DrawGroup();

            }
            catch (Exception ex)
            {
                // Changes already applied before an exception are not undone, so the entry can be
                // left partly laid out.
                NLogManage.NLogDebug(ex);
            }

        }

        /// <summary>
        /// Moving by the negative envelope minimum puts the group's lower-left corner at (0,0). For
        /// example, an envelope starting at (3, 5) is moved by (-3, -5).
        /// </summary>
        private void DrawGroup()
        {
            ITransform2D trans = m_groupElement as ITransform2D;

            trans.Move(0 - m_groupElement.Geometry.Envelope.XMin, 0 - m_groupElement.Geometry.Envelope.YMin);
        }

        private void DrawPatch()
        {
            if (m_patchElement == null)
                return;

            // Geometry types other than point, polyline and polygon leave the patch unchanged.
            switch (m_legendType)
            {
                case esriGeometryType.esriGeometryPoint:
                    DrawPointPatch();
                    break;
                case esriGeometryType.esriGeometryPolyline:
                    DrawLinePatch();
                    break;
                case esriGeometryType.esriGeometryPolygon:
                    DrawPolygonPatch();
                    break;
            }
        }

        private void DrawPointPatch()
        {
            // A grouped point patch has a background (child 0) and a foreground (child 1). The
            // background is first centred on the foreground and then scaled about that centre to
            // 2.4 by 1.2 units. For example, a 4 × 2 background gets factors 0.6 and 0.6.
            if (m_patchElement is IGroupElement)
            {
                IGroupElement groupElement = m_patchElement as IGroupElement;
                IElement background = groupElement.get_Element(0);
                IPoint point0 = new PointClass();
                point0.X = (background.Geometry.Envelope.XMin + background.Geometry.Envelope.XMax) / 2;
                point0.Y = (background.Geometry.Envelope.YMin + background.Geometry.Envelope.YMax) / 2;
                IElement foreground = groupElement.get_Element(1);
                IPoint point1 = new PointClass();
                point1.X = (foreground.Geometry.Envelope.XMin + foreground.Geometry.Envelope.XMax) / 2;
                point1.Y = (foreground.Geometry.Envelope.YMin + foreground.Geometry.Envelope.YMax) / 2;

                ITransform2D trans = background as ITransform2D;
                trans.Move(point1.X - point0.X, point1.Y - point0.Y);
                trans.Scale(point1, 2.4 / background.Geometry.Envelope.Width, 1.2 / background.Geometry.Envelope.Height);
            }
            ITransform2D translegend = m_patchElement as ITransform2D;
            IPoint point = new PointClass();
            point.X = (m_LabelElement.Geometry.Envelope.XMin + m_LabelElement.Geometry.Envelope.XMax) / 2;
            point.Y = (m_LabelElement.Geometry.Envelope.YMin + m_LabelElement.Geometry.Envelope.YMax) / 2;
            IPoint pointlegend = new PointClass();
            pointlegend.X = (m_patchElement.Geometry.Envelope.XMin + m_patchElement.Geometry.Envelope.XMax) / 2;
            pointlegend.Y = (m_patchElement.Geometry.Envelope.YMin + m_patchElement.Geometry.Envelope.YMax) / 2;

            // Puts the patch centre at x = 0 and lines up its vertical centre with the label's
            // vertical centre.
            translegend.Move(0 - pointlegend.X, point.Y - pointlegend.Y);
        }

        private void DrawLinePatch()
        {
            ITransform2D trans = m_patchElement as ITransform2D;
            IPoint point = new PointClass();
            point.X = (m_patchElement.Geometry.Envelope.XMax + m_patchElement.Geometry.Envelope.XMin) / 2;
            point.Y = (m_patchElement.Geometry.Envelope.YMax + m_patchElement.Geometry.Envelope.YMin) / 2;

            // Shrinks the line patch to a tenth about its own centre, so a width of 10 becomes 1.
            trans.Scale(point, 0.1, 0.1);
        }

        private void DrawPolygonPatch()
        {
            ITransform2D trans = m_patchElement as ITransform2D;
            IPoint point = new PointClass();
            point.X = (m_patchElement.Geometry.Envelope.XMax + m_patchElement.Geometry.Envelope.XMin) / 2;
            point.Y = (m_patchElement.Geometry.Envelope.YMax + m_patchElement.Geometry.Envelope.YMin) / 2;

            // Polygon patches get the same tenfold shrink about their centre as line patches.
            trans.Scale(point, 0.1, 0.1);

        }

        private void DrawLabel()
        {
            if (m_labelElement == null)
                return;
            IPoint point = new PointClass();
            // Uses the patch centre taken after DrawPatch has already resized or moved the patch.
            point.X = (m_patchElement.Geometry.Envelope.XMax + m_patchElement.Geometry.Envelope.XMin) / 2;
            point.Y = (m_patchElement.Geometry.Envelope.YMax + m_patchElement.Geometry.Envelope.YMin) / 2;

            ITextElement textElement = m_LabelElement as ITextElement;
            IScreenDisplay screenDispaly = (m_CustomLegend.m_PageLayout as IActiveView).ScreenDisplay;
            double width = 0;
            double height = 0;
            // Measures the label text with its own symbol against the layout's cache device
            // context and display transformation.
            textElement.Symbol.GetTextSize(screenDispaly.get_CacheMemDC(0), screenDispaly.DisplayTransformation, textElement.Text, out width, out height);
            IPoint pointlabel = new PointClass();
            // Takes a reference point one third of the text width and height inside the label's
            // lower-left corner.
            pointlabel.X = m_LabelElement.Geometry.Envelope.XMin + width / 3;
            pointlabel.Y = m_LabelElement.Geometry.Envelope.YMin + height / 3;

            // For a point patch, the label ends up with XMin = patch XMax + 0.5 − width/6. For
            // example, with patch XMax 1.2 and width 3, pxmax is 2.2 and the reference point sits
            // 1 right of XMin, so XMin lands at 1.2.
            double pxmax = m_patchElement.Geometry.Envelope.XMax + 0.5 + width / 6;
            ITransform2D translabel = m_labelElement as ITransform2D;
            switch (m_legendType)
            {
                case esriGeometryType.esriGeometryPoint:
                    translabel.Move(pxmax - pointlabel.X, 0);
                    break;
                case esriGeometryType.esriGeometryPolyline:
                    // Sets the label's left edge to 1.5 right of the patch centre. For example, a
                    // centre at 0.4 gives XMin 1.9. The vertical position is never changed.
                    translabel.Move(1.5 - (m_LabelElement.Geometry.Envelope.XMin - point.X), 0);
                    break;
                case esriGeometryType.esriGeometryPolygon:
                    translabel.Move(1.5 - (m_LabelElement.Geometry.Envelope.XMin - point.X), 0);
                    break;
            }
        }


    }
}
