/*
 * Dispatch-based COM interop declaration of the map control that the drag tool receives as its
 * hook. Because the interface is InterfaceIsIDispatch, each member is called by its DispId and not
 * by vtable position, so the DispId values, not the declaration order, must match the control. The
 * tool reads ActiveView to reach the screen display and sets MousePointer while a rectangle is
 * dragged. The Map and SpatialReference members are read-write, while ActiveView is read-only.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Controls
{
	/// <summary>
	/// Interface IMapControlDefault
	///
	/// Guid: C864E7B1-C5BA-42BB-9C2F-D311F218C55B
	/// </summary>
	[ComImport()]
	[System.Runtime.InteropServices.GuidAttribute("C864E7B1-C5BA-42BB-9C2F-D311F218C55B")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IMapControlDefault
	{
		#region IMapControlDefault Properties

		/// <summary>
		/// The drag tool sets this to crosshair while moving and back to arrow on mouse up.
		/// </summary>
		esriControlsMousePointer MousePointer
		{
			[System.Runtime.InteropServices.DispId(-521)]
			[System.Runtime.InteropServices.PreserveSig()]
			get;
			[System.Runtime.InteropServices.DispId(-521)]
			[System.Runtime.InteropServices.PreserveSig()]
			[param: In()]
			set;
		}


		ESRI.ArcGIS.Carto.IMap Map
		{
			[System.Runtime.InteropServices.DispId(1)]
			[System.Runtime.InteropServices.PreserveSig()]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[System.Runtime.InteropServices.DispId(1)]
			[System.Runtime.InteropServices.PreserveSig()]
			[param: In()]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}


		/// <summary>
		/// Read-only. The tool calls it on every mouse event to reach ScreenDisplay and its
		/// DisplayTransformation.
		/// </summary>
		ESRI.ArcGIS.Carto.IActiveView ActiveView
		{
			[System.Runtime.InteropServices.DispId(2)]
			[System.Runtime.InteropServices.PreserveSig()]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}


		ESRI.ArcGIS.Geometry.ISpatialReference SpatialReference
		{
			[System.Runtime.InteropServices.DispId(9)]
			[System.Runtime.InteropServices.PreserveSig()]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[System.Runtime.InteropServices.DispId(9)]
			[System.Runtime.InteropServices.PreserveSig()]
			[param: In()]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		#endregion

		#region IMapControlDefault Methods

		/// <summary>
		/// Only the shape is required. The optional flash count defaults to 3 and the interval to
		/// 300, and the symbol is marshalled as a VARIANT.
		/// </summary>
		[System.Runtime.InteropServices.DispId(29)]
		[System.Runtime.InteropServices.PreserveSig()]
		void FlashShape([In()][MarshalAs(UnmanagedType.Interface)]ESRI.ArcGIS.Geometry.IGeometry pShape, [Optional()][DefaultParameterValue(3)][In()]int nFlashes, [Optional()][DefaultParameterValue(300)][In()]int flashInterval, [Optional()][In()][MarshalAs(UnmanagedType.Struct)]object symbol);

		#endregion
	}
}
