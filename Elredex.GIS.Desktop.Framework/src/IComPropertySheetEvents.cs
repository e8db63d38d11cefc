/*
 * Defines a parameterless apply callback and an interface raising it.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public delegate void OnApplyEventHandler();

    public interface IComPropertySheetEvents
    {
        event OnApplyEventHandler OnApply;
    }
}
