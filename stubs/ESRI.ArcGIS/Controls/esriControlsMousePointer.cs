// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.esriControlsMousePointer): declared in the first commit's
// 003_ESRI/src/ESRI/ArcGIS/Controls/esriControlsMousePointer.cs, which this project compiles; add members there.
