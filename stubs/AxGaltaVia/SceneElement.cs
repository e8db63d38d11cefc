// Stand-in for the GaltaVia scene ActiveX wrapper: one element the scene was given (point, line, well, box, polyline, text).
namespace AxGaltaVia
{
    public class SceneElement
    {
        /// <summary>Point, Line, Well, Box, Polyline or Text.</summary>
        public string Kind;
        public string LayerName;
        public int ObjectID;
        /// <summary>Point: its ID. Line: the point layer and the two point IDs it joins.</summary>
        public string PointID;
        public string PointLayerName;
        public string StartPointID;
        public string EndPointID;
        /// <summary>Well: the group name given to SetWellVisible.</summary>
        public string SubName;
        /// <summary>Text: the text and its font.</summary>
        public string Text;
        public string FontName;
        /// <summary>Point, well (bottom) and text position.</summary>
        public float[] Vertex;
        public float[] Color;
        /// <summary>Box, polyline: the used part of the coordinate buffers.</summary>
        public float[] X;
        public float[] Y;
        public float[] Z;
        /// <summary>Point/well/text size; line/polyline width.</summary>
        public float Size;
        public float Width;
        /// <summary>Line: pipe height (0 = round). Box: extrusion height above Z0. Well: depth.</summary>
        public float Height;
        public float Z0;
        public bool Visible;
    }
}
