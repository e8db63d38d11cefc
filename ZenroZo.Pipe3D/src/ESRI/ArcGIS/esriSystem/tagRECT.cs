/*
 * Native rectangle of four ints in sequential order with 4-byte packing, passed by reference to
 * IActiveView.Output.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace ESRI.ArcGIS.esriSystem
{
	/// <summary>
	/// Structure tagRECT.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=4)]
	public struct tagRECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;
	}
}
