/*
 * Declares the COM interface that converts between screen pixels and map coordinates, and extends
 * ITransformation. SceneAnanlyse3DTool reaches it through IScreenDisplay.DisplayTransformation and
 * calls ToMapPoint to turn mouse positions into the anchor and drag points for its rectangle. The
 * interface is IUnknown-based, so members bind by vtable slot and must keep their declared order.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
	/// <summary>
	/// Interface IDisplayTransformation
	///
	/// Guid: E6BDB000-4D35-11D0-98BE-00805F7CED21
	/// </summary>
	[ComImport()]
	[System.Runtime.InteropServices.GuidAttribute("E6BDB000-4D35-11D0-98BE-00805F7CED21")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDisplayTransformation : ESRI.ArcGIS.Geometry.ITransformation
	{
		#region IDisplayTransformation Methods

		/// <summary>
		/// Converts a screen pixel position to a map point in the display's current transformation.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ESRI.ArcGIS.Geometry.IPoint ToMapPoint([In()] int x, [In()] int y);

		/// <summary>
		/// Works the other way from ToMapPoint: the pixel position comes back through the two out
		/// parameters, not as a return value.
		/// </summary>
		void FromMapPoint([In()][MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint mapPoint, out int x, out int y);

		double FromPoints([In()] double points);

		double ToPoints([In()] double mapDistance);

		ESRI.ArcGIS.Geometry.IEnvelope VisibleBounds { get; set; }

		ESRI.ArcGIS.Geometry.IEnvelope Bounds { get; set; }

		ESRI.ArcGIS.Geometry.IEnvelope FittedBounds { get; }

		/// <summary>
		/// Passed by value as the Pack 4 tagRECT struct.
		/// </summary>
		ESRI.ArcGIS.esriSystem.tagRECT DeviceFrame { get; set; }

		double Resolution { get; set; }

		double ScaleRatio { get; set; }

		double ReferenceScale { get; set; }

		ESRI.ArcGIS.esriSystem.esriUnits Units { get; set; }

		double Rotation { get; set; }

		ESRI.ArcGIS.Geometry.ISpatialReference SpatialReference { get; set; }

		#endregion
	}
}
