// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IActiveView): declared in the program's own
// 003_ESRI/src/ESRI/ArcGIS/Carto/IActiveView.cs, which this project compiles; add members there.
