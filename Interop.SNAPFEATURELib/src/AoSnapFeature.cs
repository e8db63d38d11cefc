using System.Runtime.InteropServices;

namespace SNAPFEATURELib
{
	/// <summary>
	/// Coclass interface of AoSnapFeatureClass: the default interface IAoSnapFeature with the event
	/// interface, as the coclass lists them.
	/// </summary>
	[ComImport]
	[Guid("01F35AAC-DF6C-4728-85C2-065F63AA4C6C")]
	[CoClass(typeof(AoSnapFeatureClass))]
	public interface AoSnapFeature : IAoSnapFeature, _IAoSnapFeatureEvents_Event
	{
	}
}
