// Stand-in for ArcGIS Engine (ESRI.ArcGIS.SystemUI.ICommand): declared in the program's own
// ZenroZo.RalveDex/src/ESRI/ArcGIS/SystemUI/ESRI.ArcGIS.SystemUI.cs, which this project compiles; add members there.
