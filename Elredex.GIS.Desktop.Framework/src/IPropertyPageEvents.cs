/*
 * Raises a parameterless OnValueChanged event from a property page.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public interface IPropertyPageEvents
    {
        event OnValueChangedEventHandler OnValueChanged;
    }

    public delegate void OnValueChangedEventHandler();
}
