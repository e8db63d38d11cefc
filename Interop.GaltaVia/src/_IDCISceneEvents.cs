using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GaltaVia
{
	/// <summary>
	/// Source (event) interface of the scene; its IID is the one _IDCISceneEvents_EventProvider.Init
	/// passes to FindConnectionPoint.
	/// </summary>
	[Guid("08ED8C2B-D0C2-43EA-BA2A-1E20FFE03332")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface _IDCISceneEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void SelectObject([In] [MarshalAs(UnmanagedType.BStr)] string layerName, [In] int objectID);
	}

	public delegate void _IDCISceneEvents_SelectObjectEventHandler(string layerName, int objectID);

	[ComEventInterface(typeof(_IDCISceneEvents), typeof(_IDCISceneEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _IDCISceneEvents_Event
	{
		event _IDCISceneEvents_SelectObjectEventHandler SelectObject;
	}

	/// <summary>
	/// Coclass interface of MELVATIASceneClass.
	/// </summary>
	[Guid("138F9EF2-EA89-4F6E-86F4-6506C7ECA251")]
	[CoClass(typeof(MELVATIASceneClass))]
	[ComImport]
	public interface MELVATIAScene : IDCIScene2, _IDCISceneEvents_Event
	{
	}
}
