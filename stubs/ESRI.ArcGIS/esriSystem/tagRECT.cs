// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.tagRECT): declared in the program's own
// ZenroZo.Pipe3D/src/ESRI/ArcGIS/esriSystem/tagRECT.cs, which this project compiles; add members there.
