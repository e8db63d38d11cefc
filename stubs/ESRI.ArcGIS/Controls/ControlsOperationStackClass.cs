// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.ControlsOperationStackClass): the undo/redo stack of operations shared by the controls.
using System.Collections.Generic;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.Controls
{
    public class ControlsOperationStackClass : IOperationStack
    {
        private readonly List<object> m_operations = new List<object>();

        public int Count
        {
            get { return m_operations.Count; }
        }

        public void Reset()
        {
            m_operations.Clear();
        }
    }
}
