// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IDisplayTransformation): declared in the program's own
// ZenroZo.Pipe3D/src/ESRI/ArcGIS/Display/IDisplayTransformation.cs, which this project compiles; add members there.
