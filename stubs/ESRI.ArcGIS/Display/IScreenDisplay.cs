// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IScreenDisplay): declared in the program's own
// ZenroZo.Pipe3D/src/ESRI/ArcGIS/Display/IScreenDisplay.cs, which this project compiles; add members there.
