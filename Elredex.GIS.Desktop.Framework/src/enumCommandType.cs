/*
 * Two command kinds with explicit values: enumCommandTypeState is 0 and enumCommandTypeUnstate is
 * 1.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public enum enumCommandType
    {
        enumCommandTypeState = 0,
        enumCommandTypeUnstate = 1
    }
}
