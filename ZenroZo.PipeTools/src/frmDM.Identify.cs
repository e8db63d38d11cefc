// The identify half of frmDM: the section or profile tool hands over which of the drawing's elements show which pipe
// (IdentifyHash, element -> feature); the viewer's map then identifies with PipeIdentifyTool, which finds the elements a
// click hits among the map's own graphics, so those elements are put there on top of the drawing as well.
using System;
using System.Collections;
using ESRI.ArcGIS.Carto;
using ZenroZo.PipeTools.公用;

namespace ZenroZo.PipeTools
{
    public partial class frmDM
    {
        public Hashtable IdentifyHash;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (IdentifyHash == null || IdentifyHash.Count == 0)
                return;
            IGraphicsContainer pGraphicCon = axMapControl1.ActiveView as IGraphicsContainer;
            foreach (IElement element in IdentifyHash.Keys)
                pGraphicCon.AddElement(element, 0);
            PipeIdentifyTool tool = new PipeIdentifyTool();
            tool.OnCreate(axMapControl1.Object);
            tool.IdentifyHash = IdentifyHash;
            axMapControl1.CurrentTool = tool;
        }
    }
}
