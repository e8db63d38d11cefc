using System.Runtime.InteropServices;

namespace SNAPFEATURELib
{
	/// <summary>
	/// Managed event interface for _IAoSnapFeatureEvents, served by _IAoSnapFeatureEvents_EventProvider;
	/// it declares no events.
	/// </summary>
	[ComEventInterface(typeof(_IAoSnapFeatureEvents), typeof(_IAoSnapFeatureEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _IAoSnapFeatureEvents_Event
	{
	}
}
