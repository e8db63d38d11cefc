// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.INewEnvelopeFeedback): declared in the program's own
// 003_ESRI/src/ESRI/ArcGIS/Display/INewEnvelopeFeedback.cs, which this project compiles; add members there.
