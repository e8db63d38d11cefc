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
	[TypeIdentifier()]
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

		#endregion
	}
}
