/*
 * A wizard step with a name, a size and a settable step number; InitControl takes an object and
 * NextStep returns a bool.
 */
using System.Drawing;

namespace Elredex.GIS.Desktop.Framework
{
    public interface IWizardStep
    {
        string WizardName { get; }
        Size WizardSize { get; }
        int Step { get; set; }
        void InitControl(object @object);
        bool NextStep();
    }
}
