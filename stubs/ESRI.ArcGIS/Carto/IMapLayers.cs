// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IMapLayers): declared in the program's own
// 003_ESRI/src/ESRI/ArcGIS/Carto/IMapLayers.cs, which this project compiles; add members there.
