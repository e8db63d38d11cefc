/*
 * Declares a COM interface, found by its Guid and bound through IUnknown, with three methods: one
 * checks whether a layer is visible, and two insert layers into a map or into a group layer. Calls
 * go by vtable slot, so the method order must stay as declared.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace ESRI.ArcGIS.Carto
{
	/// <summary>
	/// Interface IMapLayers
	///
	/// Guid: 76DA57E7-6A92-4090-8CA9-F5D9ECA78353
	/// </summary>
	[ComImport()]
	[System.Runtime.InteropServices.GuidAttribute("76DA57E7-6A92-4090-8CA9-F5D9ECA78353")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMapLayers
	{
		#region IMapLayers Methods

		/// <summary>
		/// Takes a layer and returns a bool visibility result.
		/// </summary>
		bool IsLayerVisible([In()][MarshalAs(UnmanagedType.Interface)]ESRI.ArcGIS.Carto.ILayer Layer);

		/// <summary>
		/// Every argument is input only. pos is passed as a plain int, and this declaration does
		/// not check its range.
		/// </summary>
		void InsertLayer([In()][MarshalAs(UnmanagedType.Interface)]ESRI.ArcGIS.Carto.ILayer Layer, [In()] bool autoArrange, [In()] int pos);

		/// <summary>
		/// Same arguments as InsertLayer, with the target group layer added in front as an
		/// interface pointer.
		/// </summary>
		void InsertLayerInGroup([In()][MarshalAs(UnmanagedType.Interface)]ESRI.ArcGIS.Carto.IGroupLayer pGroupLayer, [In()][MarshalAs(UnmanagedType.Interface)]ESRI.ArcGIS.Carto.ILayer Layer, [In()] bool autoArrange, [In()] int pos);

		#endregion
	}
}
