/*
 * Declares the COM screen display interface, which extends IDisplay. SceneAnanlyse3DTool reads its
 * DisplayTransformation to convert mouse positions, and it hands the display to
 * INewEnvelopeFeedback as the surface to draw on. Members bind by vtable slot in their declared
 * order.
 */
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

		/// <summary>
		/// Read-only, and the window handle is declared as a 32-bit int.
		/// </summary>
		int hWnd { get; }

		#endregion

		#region IScreenDisplay Methods

		void Invalidate([In()] ESRI.ArcGIS.Geometry.IEnvelope rect, [In()] bool erase, [In()] short cacheID);

		void UpdateWindow();

		void RefreshCaches();

		void StartRecording();

		void StopRecording();

		/// <summary>
		/// The pan methods take mouse positions as IPoint, and PanStop returns an IEnvelope.
		/// </summary>
		void PanStart([In()] ESRI.ArcGIS.Geometry.IPoint mousePt);

		void PanMoveTo([In()] ESRI.ArcGIS.Geometry.IPoint mousePt);

		ESRI.ArcGIS.Geometry.IEnvelope PanStop();

		int get_CacheMemDC([In()] short index);

		#endregion
	}
}
