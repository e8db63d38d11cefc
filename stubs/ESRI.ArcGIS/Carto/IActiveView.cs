// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IActiveView): declared in the first commit's
// 003_ESRI/src/ESRI/ArcGIS/Carto/IActiveView.cs, which this project compiles; add members there.
