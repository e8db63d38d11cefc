// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IMap): declared in the program's own
// ZenroZo.Utility/src/ESRI/ArcGIS/Carto/AOLayerDefine.cs, which this project compiles; add members there.
