using System.Runtime.InteropServices;

namespace SNAPFEATURELib
{
	/// <summary>
	/// Outgoing event dispinterface of the component (IID read in _IAoSnapFeatureEvents_EventProvider.Init);
	/// no event is used.
	/// </summary>
	[ComImport]
	[Guid("073CFDD0-23FD-463F-83DE-445EE0F86D39")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	public interface _IAoSnapFeatureEvents
	{
	}
}
