/*
 * COM interop enumerator over layers that is walked with Next and rewound with Reset. The IMap
 * Layers indexer returns it.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace ESRI.ArcGIS.Carto
{
	/// <summary>
	/// Interface IEnumLayer
	///
	/// Guid: 95D967B0-4EEA-11D0-98BE-00805F7CED21
	/// </summary>
	[ComImport()]
	[System.Runtime.InteropServices.GuidAttribute("95D967B0-4EEA-11D0-98BE-00805F7CED21")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumLayer
	{
		#region IEnumLayer method declarations

		/// <summary>
		/// Each layer comes back as a marshalled interface pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ILayer Next();

		void Reset();

		#endregion
	}
}
