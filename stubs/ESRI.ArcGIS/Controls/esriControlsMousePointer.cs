// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.esriControlsMousePointer): declared in the program's own
// ZenroZo.Pipe3D/src/ESRI/ArcGIS/Controls/esriControlsMousePointer.cs, which this project compiles; add members there.
