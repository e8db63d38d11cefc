// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.IObjectCopy): declared in the program's own
// 005_ComDll/src/ESRI/ArcGIS/esriSystem/IObjectCopy.cs, which this project compiles; add members there.
