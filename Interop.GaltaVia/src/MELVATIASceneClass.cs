/*
 * Declares the dual COM interface that the scene class implements, plus a bounds structure.
 * IDCIScene2 covers adding point, line, well, text, box, polyline and house elements by layer name
 * and object ID. It also covers clearing each kind, layer and well visibility, layer color,
 * zooming and loading files. Because the interface is dual, its members can be called through the
 * vtable or through IDispatch by DispId, and those DispIds match the class declaration.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GaltaVia
{
	/// <summary>
	/// This Guid is the interface identifier used in QueryInterface; changing it, or the order of
	/// the members, breaks vtable calls into the COM object.
	/// </summary>
	[Guid("138F9EF2-EA89-4F6E-86F4-6506C7ECA251")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface IDCIScene2
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void InitializeOpenGL();

		/// <summary>
		/// SizeConst declares three elements for the vertex and color arrays, which are marshaled
		/// as C-style float arrays.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void AddPointElement([In] [MarshalAs(UnmanagedType.BStr)] string LayerName, [In] int ObjectID, [In] [MarshalAs(UnmanagedType.BStr)] string PointID, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] float[] vertex, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] float[] color, [In] float size, [In] bool visible);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void ClearPointElement();

		/// <summary>
		/// Lines name their start and end points by point layer and point ID rather than by
		/// coordinates.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void AddLineElement([In] [MarshalAs(UnmanagedType.BStr)] string LayerName, [In] int ObjectID, [In] [MarshalAs(UnmanagedType.BStr)] string PointLayerName, [In] [MarshalAs(UnmanagedType.BStr)] string StartPointID, [In] [MarshalAs(UnmanagedType.BStr)] string EndPointID, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] float[] color, [In] float width, [In] float height, [In] bool visible);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void Refresh();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void ClearLineElement();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void AddWellElement([In] [MarshalAs(UnmanagedType.BStr)] string LayerName, [In] int ObjectID, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] float[] BottomVertex, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] float[] color, [In] float deep, [In] float size, [In] [MarshalAs(UnmanagedType.BStr)] string SubName, [In] bool visible);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void ClearWellElement();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void SetLayerVisible([In] [MarshalAs(UnmanagedType.BStr)] string LayerName, [In] bool visible);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void CaculateZ();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		void SetWellVisible([In] [MarshalAs(UnmanagedType.BStr)] string SubName, [In] bool visible);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		void ZoomIn();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		void ZoomOut();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		void SetLayerColor([In] [MarshalAs(UnmanagedType.BStr)] string LayerName, [In] float r, [In] float g, [In] float b);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		void SetCustomBaseImage([In] [MarshalAs(UnmanagedType.BStr)] string fileName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		void Load3DS([In] [MarshalAs(UnmanagedType.BStr)] string fileName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		void AddTextElement([In] [MarshalAs(UnmanagedType.BStr)] string text, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] float[] vertex, [In] [MarshalAs(UnmanagedType.BStr)] string fontName, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] float[] color, [In] short size);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		void ClearTextElement();

		/// <summary>
		/// The X and Y arrays are declared with SizeConst 256 while color keeps 3, and size is
		/// passed as a short next to them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		void AddBoxElement([In] [MarshalAs(UnmanagedType.BStr)] string LayerName, [In] int ObjectID, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] float[] color, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 256)] float[] X, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 256)] float[] Y, [In] short size, [In] float z0, [In] float height);

		/// <summary>
		/// Like AddBoxElement's footprint but with a third array, Z, also declared with 256
		/// elements, plus a line width and no height.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		void AddPolylineElement([In] [MarshalAs(UnmanagedType.BStr)] string LayerName, [In] int ObjectID, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 256)] float[] X, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 256)] float[] Y, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 256)] float[] Z, [In] short size, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] float[] color, [In] float LineWidth);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		void ClearAll();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		void ClearBoxElement();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		void ClearPolylineElement();

		/// <summary>
		/// Takes the same footprint arguments as AddBoxElement, plus a visible flag.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		void AddHouse([In] [MarshalAs(UnmanagedType.BStr)] string LayerName, [In] int ObjectID, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] float[] color, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 256)] float[] X, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 256)] float[] Y, [In] short size, [In] float z0, [In] float height, [In] bool visible);
	}

	/// <summary>
	/// Sequential layout with Pack 8 keeps the four doubles in field order with no padding, 32
	/// bytes in all.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct Envelope
	{
		/// <summary>
		/// Field order XMin, YMin, XMax, YMax is part of the layout, so reordering the fields
		/// changes what native code reads at each offset.
		/// </summary>
		public double XMin;

		public double YMin;

		public double XMax;

		public double YMax;
	}
}
