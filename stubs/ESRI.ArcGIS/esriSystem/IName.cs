// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.IName): declared in the program's own
// ZenroZo.RalveDex/src/ESRI/ArcGIS/esriSystem/ESRI.ArcGIS.esriSystem.cs, which this project compiles; add members there.
