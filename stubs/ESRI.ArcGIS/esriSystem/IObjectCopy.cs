// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.IObjectCopy): declared in the program's own
// ComDll/src/ESRI/ArcGIS/esriSystem/IObjectCopy.cs, which this project compiles; add members there.
