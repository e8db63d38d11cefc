// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadModelSpace): the drawing's model space: the added entities, each on the document's active layer.
using System.Collections.Generic;
using Autodesk.AutoCAD.Interop;

namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadModelSpace
    {
        private readonly AcadDocument m_doc;
        private readonly List<AcadEntity> m_items = new List<AcadEntity>();

        public AcadModelSpace(AcadDocument doc) { m_doc = doc; }

        public int Count { get { return m_items.Count; } }
        public AcadEntity Item(int index) { return m_items[index]; }

        private T Add<T>(T e) where T : AcadEntity
        {
            e.Layer = m_doc.ActiveLayer.Name;
            m_items.Add(e);
            return e;
        }

        public AcadText AddText(string TextString, object InsertionPoint, double Height)
        {
            return Add(new AcadText { TextString = TextString, InsertionPoint = (double[])((double[])InsertionPoint).Clone(), Height = Height });
        }

        public AcadLWPolyline AddLightWeightPolyline(object VerticesList)
        {
            return Add(new AcadLWPolyline { Coordinates = (double[])((double[])VerticesList).Clone() });
        }

        public AcadCircle AddCircle(object Center, double Radius)
        {
            return Add(new AcadCircle { Center = (double[])((double[])Center).Clone(), Radius = Radius });
        }

        public AcadArc AddArc(object Center, double Radius, double StartAngle, double EndAngle)
        {
            return Add(new AcadArc { Center = (double[])((double[])Center).Clone(), Radius = Radius, StartAngle = StartAngle, EndAngle = EndAngle });
        }

        public AcadEllipse AddEllipse(object Center, object MajorAxis, double RadiusRatio)
        {
            return Add(new AcadEllipse { Center = (double[])((double[])Center).Clone(), MajorAxis = (double[])((double[])MajorAxis).Clone(), RadiusRatio = RadiusRatio });
        }
    }
}
