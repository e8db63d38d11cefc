/*
 * COM interop declaration of a map reduced to its layer indexer. That indexer returns an
 * IEnumLayer for walking the map's layers.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Carto
{
	/// <summary>
	/// Interface IMap
	///
	/// Guid: E6BDAA75-4D35-11D0-98BE-00805F7CED21
	/// </summary>
	[ComImport()]
	[System.Runtime.InteropServices.GuidAttribute("E6BDAA75-4D35-11D0-98BE-00805F7CED21")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMap
	{
		#region IMap Properties

		/// <summary>
		/// IndexerName makes the accessor compile as get_Layers instead of get_Item. Omitted
		/// arguments default to a null uid and recursive true.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Layers")]
		IEnumLayer this[[In()][MarshalAs(UnmanagedType.Interface)]ESRI.ArcGIS.esriSystem.UID uid = null, [In()]bool recursive = true]
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		#endregion
	}
}
