// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.tagRECT): declared in the first commit's
// 003_ESRI/src/ESRI/ArcGIS/esriSystem/tagRECT.cs, which this project compiles; add members there.
