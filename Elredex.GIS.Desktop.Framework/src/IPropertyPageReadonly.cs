/*
 * A write-only switch for a property page's Readonly state.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public interface IPropertyPageReadonly
    {
        bool Readonly { set;}
    }
}
