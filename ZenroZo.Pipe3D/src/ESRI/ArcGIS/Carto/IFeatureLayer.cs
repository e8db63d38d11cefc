/*
 * COM interop declaration of a feature layer that extends ILayer with name, validity, visibility
 * and feature class access. It uses an IUnknown vtable layout, so the declaration order of the
 * properties is binding.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
	/// <summary>
	/// Interface IFeatureLayer
	///
	/// Guid: 40A9E885-5533-11D0-98BE-00805F7CED21
	/// </summary>
	[ComImport()]
	[System.Runtime.InteropServices.GuidAttribute("40A9E885-5533-11D0-98BE-00805F7CED21")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IFeatureLayer : ILayer
	{
		#region IFeatureLayer Properties

		/// <summary>
		/// Strings cross the boundary as BSTRs in both directions.
		/// </summary>
		string Name
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In()]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}


		bool Valid
		{
			get;
		}


		bool Visible
		{
			get;
			[param: In()]
			set;
		}


		/// <summary>
		/// Read and written as an interface pointer.
		/// </summary>
		ESRI.ArcGIS.Geodatabase.IFeatureClass FeatureClass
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
