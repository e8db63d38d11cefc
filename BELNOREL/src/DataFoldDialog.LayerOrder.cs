using System.Collections;
using ESRI.ArcGIS.Carto;

namespace BELNOREL
{
	public partial class DataFoldDialog
	{
		/// <summary>
		/// 图层顺序调整: polygon and multipatch layers first, then polyline layers, then the rest;
		/// each group in reverse order of the list it is taken from (as 011's DataFoldDialog does).
		/// </summary>
		private ArrayList SortLayerList(ArrayList arr)
		{
			ArrayList arrNew = new ArrayList();
			for (int i = arr.Count - 1; i >= 0; i--)
			{
				IFeatureLayer flyr = arr[i] as IFeatureLayer;
				if (flyr != null && (flyr.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon || flyr.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryMultiPatch))
				{
					arrNew.Add(flyr);
					arr.RemoveAt(i);
				}
			}
			for (int i = arr.Count - 1; i >= 0; i--)
			{
				IFeatureLayer flyr = arr[i] as IFeatureLayer;
				if (flyr != null && flyr.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolyline)
				{
					arrNew.Add(flyr);
					arr.RemoveAt(i);
				}
			}
			for (int i = arr.Count - 1; i >= 0; i--)
			{
				arrNew.Add(arr[i]);
			}
			return arrNew;
		}
	}
}
