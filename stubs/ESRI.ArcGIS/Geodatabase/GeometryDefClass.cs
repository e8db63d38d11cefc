// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.GeometryDefClass): the geometry kind of a shape field.
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public class GeometryDefClass : IGeometryDefEdit
    {
        readonly List<double> grids = new List<double>();
        public esriGeometryType GeometryType { get; private set; }
        public ISpatialReference SpatialReference { get; private set; }
        public bool HasZ { get; private set; }
        public bool HasM { get; private set; }
        public int GridCount { get { return grids.Count; } }
        public double get_GridSize(int Index) { return grids[Index]; }
        public esriGeometryType GeometryType_2 { set { GeometryType = value; } }
        public ISpatialReference SpatialReference_2 { set { SpatialReference = value; } }
        public bool HasZ_2 { set { HasZ = value; } }
        public bool HasM_2 { set { HasM = value; } }
        public int GridCount_2 { set { while (grids.Count < value) grids.Add(0); while (grids.Count > value) grids.RemoveAt(grids.Count - 1); } }
        public int AvgNumPoints { get; private set; }
        public int AvgNumPoints_2 { set { AvgNumPoints = value; } }
        public void set_GridSize(int Index, double size) { while (grids.Count <= Index) grids.Add(0); grids[Index] = size; }
    }
}
