using System;
using System.Runtime.InteropServices;
using System.Security;

namespace ESRI.ArcGIS.Display
{
	/// <summary>
	/// Interface IScreenDisplay
	///
	/// Guid: E6BDB004-4D35-11D0-98BE-00805F7CED21
	/// </summary>
	[ComImport()]
	[System.Runtime.InteropServices.GuidAttribute("E6BDB004-4D35-11D0-98BE-00805F7CED21")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeIdentifier()]
	public interface IScreenDisplay : IDisplay
	{
		#region IScreenDisplay Properties

		/// <summary>
		/// Maps between screen pixels and map coordinates for this display.
		/// </summary>
		ESRI.ArcGIS.Display.IDisplayTransformation DisplayTransformation
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[param: In()]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		#endregion
	}
}
