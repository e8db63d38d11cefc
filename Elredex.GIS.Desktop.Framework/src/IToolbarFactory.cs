/*
 * Creates the main form, a toolbar builder and a binder for a buddy control, and returns the
 * config file string for a ConfigType.
 */
using System.Windows.Forms;

namespace Elredex.GIS.Desktop.Framework
{
    public interface IToolbarFactory
    {
        string GetConfigFile(ConfigType configType);
        Form CreateMainForm();
        IToolbarBinder CreateToolbarBinder(object buddyControl);
        IToolbarBuilder CreateToolbarBuilder();
    }
}
