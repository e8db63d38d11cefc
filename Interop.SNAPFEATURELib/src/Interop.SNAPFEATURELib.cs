/*
 * Declares the managed COM interop surface for a snapping component: a dual interface of mouse,
 * key and draw handlers plus snap operations, a coclass that forwards those calls to the native
 * object, and event plumbing over connection points. The event provider keeps the
 * IConnectionPointContainer passed to its constructor; its Init looks up the connection point for
 * the events interface and starts an empty list for sink helpers. The sink helper carries a cookie
 * field that starts at zero.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace SNAPFEATURELib
{
	/// <summary>
	/// Hidden from type library browsers, and with ClassInterfaceType.None COM clients see only the
	/// events interface it implements, not a generated class interface.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IAoSnapFeatureEvents_SinkHelper : _IAoSnapFeatureEvents
	{
		/// <summary>
		/// The internal constructor lets only this assembly create helpers; the public cookie field
		/// can then be set and read by code holding the helper.
		/// </summary>
		internal _IAoSnapFeatureEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
		}

		public int m_dwCookie;
	}

	/// <summary>
	/// Wraps an object's connection point container so that events of the snap feature can be
	/// routed through a managed provider.
	/// </summary>
	internal sealed class _IAoSnapFeatureEvents_EventProvider : _IAoSnapFeatureEvents_Event, IDisposable
	{
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			// These sixteen bytes are the interface ID passed to FindConnectionPoint to select the
			// event connection point.
			Guid riid = new Guid(new byte[]
			{
				208,
				253,
				60,
				7,
				253,
				35,
				63,
				70,
				131,
				222,
				68,
				94,
				224,
				248,
				109,
				57
			});
			// The ComTypes declaration turns a failing HRESULT into an exception, so a container
			// without this connection point throws here instead of returning null.
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out connectionPoint);
			this.m_ConnectionPoint = connectionPoint;
			// Each call replaces the sink helper list with a new empty one.
			this.m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Casting a COM object queries it for IConnectionPointContainer; an object lacking it
		/// makes this line throw InvalidCastException.
		/// </summary>
		public _IAoSnapFeatureEvents_EventProvider(object RCWObj)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)RCWObj;
		}

		/// <summary>
		/// Only suppresses finalization; the held connection point and list are left as they are.
		/// </summary>
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}

		private IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;
	}

	/// <summary>
	/// Because the class is ComImport with a Guid, constructing it creates the native COM object
	/// with that class ID.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("SNAPFEATURELib._IAoSnapFeatureEvents\0\0")]
	[Guid("42E41F07-C1F7-4723-89D2-B0E965EAE27A")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class AoSnapFeatureClass : IAoSnapFeature, AoSnapFeature, _IAoSnapFeatureEvents_Event
	{
		/// <summary>
		/// The extern InternalCall members carry no managed body; the runtime routes each call to
		/// the native object, with DispIds matching the interface.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnMouseDown([In] int button, [In] int shift, [In] int x, [In] int y, [In] double mapX, [In] double mapY);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void OnMouseUp([In] int button, [In] int shift, [In] int x, [In] int y, [In] double mapX, [In] double mapY);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void OnMouseMove([In] int button, [In] int shift, [In] int x, [In] int y, [In] double mapX, [In] double mapY);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void OnDoubleClick([In] int button, [In] int shift, [In] int x, [In] int y, [In] double mapX, [In] double mapY);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void OnViewRefreshed([In] [MarshalAs(UnmanagedType.Struct)] object ActiveView, [In] int viewDrawPhase, [In] [MarshalAs(UnmanagedType.Struct)] object layerOrElement, [In] [MarshalAs(UnmanagedType.Struct)] object envelope);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern void OnKeyDown([In] int keyCode, [In] int shift);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern void OnAfterDraw([In] [MarshalAs(UnmanagedType.Struct)] object display, [In] int viewDrawPhase);

		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DetachMapControlObj();

		/// <summary>
		/// The result arrives as a bare IUnknown, so callers must cast it to the interface they
		/// expect.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[DispId(103)]
		public virtual extern object GetSnapPoint([In] int x, [In] int y, bool bPause);

		[DispId(106)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ConfigSnapType();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(107)]
		public virtual extern void InitSnapEnv();

		/// <summary>
		/// The layer name is passed to native code as a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(109)]
		public virtual extern void SetLayerSnapable([In] [MarshalAs(UnmanagedType.BStr)] string LayerName, [In] bool bEnable);

		[DispId(110)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool GetLayerSnapable([In] [MarshalAs(UnmanagedType.BStr)] string LayerName);
	}

	/// <summary>
	/// A dual interface is callable through its vtable or through IDispatch by DispId; for the
	/// vtable path the declaration order of these members fixes the slot each call uses, so
	/// reordering them changes which native method runs.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("01F35AAC-DF6C-4728-85C2-065F63AA4C6C")]
	[ComImport]
	public interface IAoSnapFeature
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void OnMouseDown([In] int button, [In] int shift, [In] int x, [In] int y, [In] double mapX, [In] double mapY);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnMouseUp([In] int button, [In] int shift, [In] int x, [In] int y, [In] double mapX, [In] double mapY);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnMouseMove([In] int button, [In] int shift, [In] int x, [In] int y, [In] double mapX, [In] double mapY);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnDoubleClick([In] int button, [In] int shift, [In] int x, [In] int y, [In] double mapX, [In] double mapY);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void OnViewRefreshed([In] [MarshalAs(UnmanagedType.Struct)] object ActiveView, [In] int viewDrawPhase, [In] [MarshalAs(UnmanagedType.Struct)] object layerOrElement, [In] [MarshalAs(UnmanagedType.Struct)] object envelope);

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnKeyDown([In] int keyCode, [In] int shift);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void OnAfterDraw([In] [MarshalAs(UnmanagedType.Struct)] object display, [In] int viewDrawPhase);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(101)]
		void DetachMapControlObj();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[DispId(103)]
		object GetSnapPoint([In] int x, [In] int y, bool bPause);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(106)]
		void ConfigSnapType();

		[DispId(107)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InitSnapEnv();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(109)]
		void SetLayerSnapable([In] [MarshalAs(UnmanagedType.BStr)] string LayerName, [In] bool bEnable);

		/// <summary>
		/// The layer name is passed as a BSTR and the native result comes back as a managed bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(110)]
		bool GetLayerSnapable([In] [MarshalAs(UnmanagedType.BStr)] string LayerName);
	}
}
