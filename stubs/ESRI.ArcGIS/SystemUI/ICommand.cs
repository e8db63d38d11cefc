// Stand-in for ArcGIS Engine (ESRI.ArcGIS.SystemUI.ICommand): declared in the program's own
// 011_ZenroZo/src/ESRI/ArcGIS/SystemUI/ESRI.ArcGIS.SystemUI.cs, which this project compiles; add members there.
