// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.tagRECT): declared in the program's own
// 003_ESRI/src/ESRI/ArcGIS/esriSystem/tagRECT.cs, which this project compiles; add members there.
