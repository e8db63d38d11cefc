// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IMapControlDefault): declared in the program's own
// ZenroZo.Utility/src/ESRI/ArcGIS/Carto/AOLayerDefine.cs (it derives from IMapControl3), which this project compiles.
