// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.ICompositeLayer): declared in the program's own
// 015_ZenroZo/src/ESRI/ArcGIS/Carto/AOLayerDefine.cs, which this project compiles; add members there.
