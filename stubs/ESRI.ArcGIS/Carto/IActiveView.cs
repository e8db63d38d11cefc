// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IActiveView): declared in the program's own
// ZenroZo.Pipe3D/src/ESRI/ArcGIS/Carto/IActiveView.cs, which this project compiles; add members there.
