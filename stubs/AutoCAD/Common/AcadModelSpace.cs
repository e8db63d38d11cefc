// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadModelSpace): the drawing's model space: the added entities, each on the document's active layer.
using System.Collections.Generic;
using Autodesk.AutoCAD.Interop;

namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadModelSpace : IAcadModelSpace
    {
        private readonly AcadDocument m_doc;
        private readonly List<AcadEntity> m_items = new List<AcadEntity>();

        public AcadModelSpace(AcadDocument doc) { m_doc = doc; }

        public int Count { get { return m_items.Count; } }
        public AcadEntity Item(int index) { return m_items[index]; }

        /// <summary>The entities in draw order (first drawn first).</summary>
        internal List<AcadEntity> Items { get { return m_items; } }

        private AcadDictionary m_extensionDictionary;

        public AcadDictionary GetExtensionDictionary()
        {
            if (m_extensionDictionary == null) m_extensionDictionary = new AcadDictionary(m_items);
            return m_extensionDictionary;
        }

        public AcadMText AddMText(object InsertionPoint, double Width, string Text)
        {
            return Add(new AcadMText { InsertionPoint = (double[])((double[])InsertionPoint).Clone(), Width = Width, TextString = Text });
        }

        public AcadPoint AddPoint(object Point)
        {
            return Add(new AcadPoint { Coordinates = (double[])((double[])Point).Clone() });
        }

        public AcadHatch AddHatch(int PatternType, string PatternName, bool Associativity, object HatchObjectType = null)
        {
            return Add(new AcadHatch { PatternType = PatternType, PatternName = PatternName, AssociativeHatch = Associativity, HatchObjectType = HatchObjectType == null ? AcHatchObjectType.acHatchObject : (AcHatchObjectType)HatchObjectType });
        }

        /// <summary>Inserts a block of the drawing, or a drawing file (the block takes the file's name; the file must exist).</summary>
        public AcadBlockReference InsertBlock(object InsertionPoint, string Name, double Xscale, double Yscale, double ZScale, double Rotation, object Password = null)
        {
            // Password is ignored in this stub; AutoCAD uses it to open a password-protected
            // drawing file.
            string blockName = Name;
            if (Name.EndsWith(".dwg", System.StringComparison.OrdinalIgnoreCase))
            {
                if (!System.IO.File.Exists(Name))
                    throw new System.IO.FileNotFoundException("block drawing not found", Name);
                blockName = System.IO.Path.GetFileNameWithoutExtension(Name.Replace('\\', '/'));
                // The block is created empty at 0,0,0 and the file is never read; AutoCAD imports
                // the drawing's entities and base point into the block.
                m_doc.Blocks.Add(new double[] { 0, 0, 0 }, blockName);
            }
            else if (!m_doc.Blocks.Contains(Name))
                throw new System.ArgumentException("block not defined: " + Name);
            return Add(new AcadBlockReference { Name = blockName, InsertionPoint = (double[])((double[])InsertionPoint).Clone(), XScaleFactor = Xscale, YScaleFactor = Yscale, ZScaleFactor = ZScale, Rotation = Rotation });
        }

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
