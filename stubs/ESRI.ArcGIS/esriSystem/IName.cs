// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.IName): declared in the program's own
// 011_ZenroZo/src/ESRI/ArcGIS/esriSystem/ESRI.ArcGIS.esriSystem.cs, which this project compiles; add members there.
