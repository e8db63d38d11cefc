// The fields of frmGHEditFeatureAtt.TreeNodeTag that hold features: the selected feature a tree
// node stands for (OldFeat, edited and flashed) and an edited copy shown instead when set (NewFeat).
using ESRI.ArcGIS.Geodatabase;

namespace Elredex.Pipe.BusinessModules {
    public partial class frmGHEditFeatureAtt {
        partial class TreeNodeTag {
            public IFeature OldFeat;
            public IFeature NewFeat;
        }
    }
}
