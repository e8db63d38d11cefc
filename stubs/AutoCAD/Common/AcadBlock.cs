// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadBlock): a block definition: its name, base point and entities.
using System.Collections.Generic;
using Autodesk.AutoCAD.Interop;

namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadBlock : AcadObject
    {
        private readonly AcadDocument m_doc;
        private readonly List<AcadEntity> m_items = new List<AcadEntity>();

        public AcadBlock(AcadDocument doc, string name, double[] origin)
        {
            m_doc = doc;
            Name = name;
            Origin = origin;
        }

        /// <summary>
        /// Name is read-only in this stub; AutoCAD's AcadBlock.Name can be set to rename the block.
        /// </summary>
        public string Name { get; private set; }
        public double[] Origin { get; set; }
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
    }
}
