// The Load handler of PlanDesignControl (wired in its InitializeComponent); like
// frmPlanDesign_Load it fills the list of planned-pipe layers.
using System;

namespace Elredex.Pipe.BusinessModules
{
    public partial class PlanDesignControl
    {
        private void PlanDesignControl_Load(object sender, EventArgs e)
        {
            InitDesignLayers();
        }
    }
}
