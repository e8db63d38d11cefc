/*
 * COM interop declaration of a rubber-band rectangle feedback. The drag tool sets Display first,
 * calls Start with the anchor point, calls MoveTo for each move, and then calls Stop to get the
 * envelope.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
	/// <summary>
	/// Interface INewEnvelopeFeedback
	///
	/// Guid: 9BF56F82-4F36-11D1-B6CD-080009B996CC
	/// </summary>
	[ComImport()]
	[System.Runtime.InteropServices.GuidAttribute("9BF56F82-4F36-11D1-B6CD-080009B996CC")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
	public interface INewEnvelopeFeedback : IDisplayFeedback
	{
		#region INewEnvelopeFeedback Properties

		/// <summary>
		/// Write-only. It must be set before Start so the feedback knows which display to draw on.
		/// </summary>
		IScreenDisplay Display
		{
			[param: In()]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		#endregion

		#region INewEnvelopeFeedback Methods

		void MoveTo([In()][MarshalAs(UnmanagedType.Interface)]ESRI.ArcGIS.Geometry.IPoint Point);

		void Start([In()][MarshalAs(UnmanagedType.Interface)]ESRI.ArcGIS.Geometry.IPoint Point);

		/// <summary>
		/// Ends the drag and returns the rectangle that was tracked.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ESRI.ArcGIS.Geometry.IEnvelope Stop();

		#endregion
	}
}
