/*
 * Exposes a COM scene object to .NET and turns its SelectObject connection-point event into a .NET
 * event. MELVATIASceneClass hands each extern call to the COM object by DispId. When a handler is
 * added, _IDCISceneEvents_EventProvider looks up the connection point on the object's
 * IConnectionPointContainer the first time it is needed. It then wraps the handler in a
 * _IDCISceneEvents_SinkHelper and advises it, and the cookie kept in that sink lets remove
 * unadvise it later. Add and remove lock the provider, and removing the last sink releases the
 * connection point so that a later add starts over.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace GaltaVia
{
	/// <summary>
	/// A new sink is created for each added handler; the COM source calls SelectObject on it, and
	/// the sink passes the call to its delegate.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IDCISceneEvents_SinkHelper : _IDCISceneEvents
	{
		/// <summary>
		/// Handler to invoke; the provider assigns it only after Advise returns and matches it with
		/// Equals in remove.
		/// </summary>
		public _IDCISceneEvents_SelectObjectEventHandler m_SelectObjectDelegate;

		/// <summary>
		/// Cookie returned by IConnectionPoint.Advise, passed back to Unadvise to disconnect this
		/// sink.
		/// </summary>
		public int m_dwCookie;

		public void SelectObject(string layerName, int objectID)
		{
			// An event can arrive after Advise but before the provider assigns the delegate; this
			// check turns that call into a no-op instead of a NullReferenceException.
			if (m_SelectObjectDelegate != null)
			{
				m_SelectObjectDelegate(layerName, objectID);
			}
		}

		/// <summary>
		/// Internal, so only code in this assembly, such as the event provider, creates sinks.
		/// </summary>
		internal _IDCISceneEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_SelectObjectDelegate = null;
		}
	}

	/// <summary>
	/// Built from the runtime callable wrapper of the scene; the connection point and the sink list
	/// are both null until the first add.
	/// </summary>
	internal sealed class _IDCISceneEvents_EventProvider : _IDCISceneEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once in the constructor; Init asks it for the connection point.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Sinks in the order they were advised; null before the first add and again after the last
		/// remove.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null means not initialized; add tests it to decide whether to call Init.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint ppCP = null;
			// Interface identifier of the event interface whose connection point is requested,
			// built from bytes in Guid byte-array order.
			Guid riid = new Guid(new byte[16]
			{
				43,
				140,
				237,
				8,
				194,
				208,
				234,
				67,
				186,
				42,
				30,
				32,
				255,
				224,
				51,
				50
			});
			// A failing HRESULT surfaces as an exception before any field is set, so
			// m_ConnectionPoint stays null and the next add tries Init again.
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
			m_ConnectionPoint = ppCP;
			// Recreated on every Init, which replaces a list that the last remove set to null.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public event _IDCISceneEvents_SelectObjectEventHandler SelectObject
		{
			add
			{
				// Locks on the provider itself; add and remove share this lock so the list and the
				// connection point change together.
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					// Each add makes a new sink even for a delegate already added, so the same
					// handler added twice is advised twice and runs twice per event.
					_IDCISceneEvents_SinkHelper sinkHelper = new _IDCISceneEvents_SinkHelper();
					int pdwCookie = 0;
					// The cookie is stored and the sink is listed only after Advise returns; if
					// Advise throws, nothing is recorded.
					m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
					sinkHelper.m_dwCookie = pdwCookie;
					sinkHelper.m_SelectObjectDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			// Removing a handler that was never added, or removing after all sinks are gone,
			// changes nothing.
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						// count is read before any removal, so it still includes the sink about to
						// be removed.
						int count = m_aEventSinkHelpers.Count;
						int sinkIndex = 0;
						if (0 < count)
						{
							do
							{
								_IDCISceneEvents_SinkHelper sinkHelper = (_IDCISceneEvents_SinkHelper)m_aEventSinkHelpers[sinkIndex];
								// Only the first sink whose delegate equals value is removed;
								// Delegate.Equals compares target and method.
								if (sinkHelper.m_SelectObjectDelegate != null && ((Delegate)sinkHelper.m_SelectObjectDelegate).Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(sinkIndex);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									// Example: with two sinks, removing one gives count 2 > 1, so
									// the connection point is kept; with one sink, count is 1 and
									// the cleanup below runs.
									if (count > 1)
									{
										break;
									}
									// After the last sink is unadvised, the connection point
									// wrapper is released and both fields are reset, so the next
									// add runs Init again.
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
									break;
								}
								sinkIndex++;
							}
							while (sinkIndex < count);
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// The cast throws InvalidCastException if the wrapper does not support
		/// IConnectionPointContainer.
		/// </summary>
		public _IDCISceneEvents_EventProvider(object RCW)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)RCW;
		}

		/// <summary>
		/// Only suppresses finalization; sinks stay advised until their handlers are removed.
		/// </summary>
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// ComImport coclass: creating it activates the COM class with this Guid as CLSID, and
	/// ComSourceInterfaces names _IDCISceneEvents as the interface its events come from.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("GaltaVia._IDCISceneEvents\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("5A20CDCD-07FB-4D3A-B9B0-1C775A048B96")]
	[ComImport]
	public class MELVATIASceneClass : IDCIScene2, MELVATIAScene, _IDCISceneEvents_Event
	{
		/// <summary>
		/// InternalCall extern members have no managed body; the runtime dispatches them to the COM
		/// object, and each DispId matches the same member in IDCIScene2.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void InitializeOpenGL();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void AddPointElement([In] [MarshalAs(UnmanagedType.BStr)] string LayerName, [In] int ObjectID, [In] [MarshalAs(UnmanagedType.BStr)] string PointID, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] float[] vertex, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] float[] color, [In] float size, [In] bool visible);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void ClearPointElement();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void AddLineElement([In] [MarshalAs(UnmanagedType.BStr)] string LayerName, [In] int ObjectID, [In] [MarshalAs(UnmanagedType.BStr)] string PointLayerName, [In] [MarshalAs(UnmanagedType.BStr)] string StartPointID, [In] [MarshalAs(UnmanagedType.BStr)] string EndPointID, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] float[] color, [In] float width, [In] float height, [In] bool visible);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void Refresh();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void ClearLineElement();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern void AddWellElement([In] [MarshalAs(UnmanagedType.BStr)] string LayerName, [In] int ObjectID, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] float[] BottomVertex, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] float[] color, [In] float deep, [In] float size, [In] [MarshalAs(UnmanagedType.BStr)] string SubName, [In] bool visible);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern void ClearWellElement();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern void SetLayerVisible([In] [MarshalAs(UnmanagedType.BStr)] string LayerName, [In] bool visible);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern void CaculateZ();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern void SetWellVisible([In] [MarshalAs(UnmanagedType.BStr)] string SubName, [In] bool visible);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern void ZoomIn();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern void ZoomOut();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		public virtual extern void SetLayerColor([In] [MarshalAs(UnmanagedType.BStr)] string LayerName, [In] float r, [In] float g, [In] float b);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		public virtual extern void SetCustomBaseImage([In] [MarshalAs(UnmanagedType.BStr)] string fileName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		public virtual extern void Load3DS([In] [MarshalAs(UnmanagedType.BStr)] string fileName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		public virtual extern void AddTextElement([In] [MarshalAs(UnmanagedType.BStr)] string text, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] float[] vertex, [In] [MarshalAs(UnmanagedType.BStr)] string fontName, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] float[] color, [In] short size);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		public virtual extern void ClearTextElement();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		public virtual extern void AddBoxElement([In] [MarshalAs(UnmanagedType.BStr)] string LayerName, [In] int ObjectID, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] float[] color, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 256)] float[] X, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 256)] float[] Y, [In] short size, [In] float z0, [In] float height);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		public virtual extern void AddPolylineElement([In] [MarshalAs(UnmanagedType.BStr)] string LayerName, [In] int ObjectID, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 256)] float[] X, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 256)] float[] Y, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 256)] float[] Z, [In] short size, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] float[] color, [In] float LineWidth);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		public virtual extern void ClearAll();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		public virtual extern void ClearBoxElement();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		public virtual extern void ClearPolylineElement();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		public virtual extern void AddHouse([In] [MarshalAs(UnmanagedType.BStr)] string LayerName, [In] int ObjectID, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] float[] color, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 256)] float[] X, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 256)] float[] Y, [In] short size, [In] float z0, [In] float height, [In] bool visible);

		/// <summary>
		/// Declared extern, so its add and remove accessors have no managed body here.
		/// </summary>
		public virtual extern event _IDCISceneEvents_SelectObjectEventHandler SelectObject;
	}
}
