/*
 * Enumerates the mouse pointer codes accepted by the map control's MousePointer property. The
 * values are int-backed and not contiguous: -1, then 0 through 15, then 50 through 63, then 99.
 * The numeric value is what crosses the COM boundary, so members must not be renumbered.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Controls
{
	/// <summary>
	/// Enum esriControlsMousePointer
	///
	/// Guid: D2D5643D-CC1D-41AF-BDE9-CFE364737FC6
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("D2D5643D-CC1D-41AF-BDE9-CFE364737FC6")]
	public enum esriControlsMousePointer : int
	{
		esriPointerParentWindow = -1,
		esriPointerDefault = 0,
		/// <summary>
		/// Restored by the drag tool when the mouse is released.
		/// </summary>
		esriPointerArrow = 1,
		/// <summary>
		/// Shown by the drag tool while a rectangle is being drawn.
		/// </summary>
		esriPointerCrosshair = 2,
		esriPointerIBeam = 3,
		esriPointerIcon = 4,
		esriPointerSize = 5,
		esriPointerSizeNESW = 6,
		esriPointerSizeNS = 7,
		esriPointerSizeNWSE = 8,
		esriPointerSizeWE = 9,
		esriPointerUpArrow = 10,
		esriPointerHourglass = 11,
		esriPointerNoDrop = 12,
		esriPointerArrowHourglass = 13,
		esriPointerArrowQuestion = 14,
		esriPointerSizeAll = 15,
		esriPointerZoom = 50,
		esriPointerZoomIn = 51,
		esriPointerZoomOut = 52,
		esriPointerPan = 53,
		esriPointerPanning = 54,
		esriPointerIdentify = 55,
		esriPointerLabel = 56,
		esriPointerHotLink = 57,
		esriPointerPencil = 58,
		esriPointerHand = 59,
		esriPointerPageZoomIn = 60,
		esriPointerPageZoomOut = 61,
		esriPointerPagePan = 62,
		esriPointerPagePanning = 63,
		esriPointerCustom = 99,
	}
}
