/*
 * COM interop declaration of a map view interface that exposes its screen display, extents, focus
 * map and refresh operations. It is imported with an IUnknown-based layout, so calls bind to
 * vtable slots in declaration order; reordering or removing members would shift every later slot.
 * The drag tool reaches ScreenDisplay through this interface to convert pixel positions to map
 * points.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace ESRI.ArcGIS.Carto
{
	/// <summary>
	/// Interface IActiveView
	///
	/// Guid: DD94D76B-836D-11D0-87EC-080009EC732A
	/// </summary>
	[ComImport()]
	[System.Runtime.InteropServices.GuidAttribute("DD94D76B-836D-11D0-87EC-080009EC732A")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IActiveView
	{
		#region IActiveView Properties

		ESRI.ArcGIS.Display.IScreenDisplay ScreenDisplay
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		#endregion

		#region IActiveView method declarations

		/// <summary>
		/// Device context and window handles travel as plain ints, and pixelBounds is passed by
		/// reference as the sequential four-int tagRECT.
		/// </summary>
		void Output([In()] int hDC, [In()] int Dpi, [In()] ref ESRI.ArcGIS.esriSystem.tagRECT pixelBounds, [In()][MarshalAs(UnmanagedType.Interface)]ESRI.ArcGIS.Geometry.IEnvelope VisibleBounds, [In()][MarshalAs(UnmanagedType.Interface)]ESRI.ArcGIS.esriSystem.ITrackCancel TrackCancel);

		ESRI.ArcGIS.Geometry.IEnvelope Extent { get; set; }

		ESRI.ArcGIS.Geometry.IEnvelope FullExtent { get; set; }

		IMap FocusMap { get; set; }

		IGraphicsContainer GraphicsContainer { get; }

		bool IsActive();

		void Activate([In()] int hWnd);

		void Deactivate();

		void Refresh();

		/// <summary>
		/// The draw phase, a data object and an envelope are passed together to limit what gets
		/// redrawn.
		/// </summary>
		void PartialRefresh([In()] esriViewDrawPhase phase, [In()] object Data, [In()] ESRI.ArcGIS.Geometry.IEnvelope envelope);

		bool ShowScrollBars { get; set; }

		IMap HitTestMap([In()] ESRI.ArcGIS.Geometry.IPoint Location);

		IExtentStack ExtentStack { get; }

		void ContentsChanged();

		#endregion
	}
}
