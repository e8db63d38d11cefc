// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.INewEnvelopeFeedback): declared in the program's own
// ZenroZo.Pipe3D/src/ESRI/ArcGIS/Display/INewEnvelopeFeedback.cs, which this project compiles; add members there.
