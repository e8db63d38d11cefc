// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IMapLayers): declared in the program's own
// ZenroZo.Pipe3D/src/ESRI/ArcGIS/Carto/IMapLayers.cs, which this project compiles; add members there.
