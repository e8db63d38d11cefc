// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.INewEnvelopeFeedback): declared in the first commit's
// 003_ESRI/src/ESRI/ArcGIS/Display/INewEnvelopeFeedback.cs, which this project compiles; add members there.
