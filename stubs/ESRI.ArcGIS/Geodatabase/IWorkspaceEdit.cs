// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IWorkspaceEdit): edit sessions and edit operations.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspaceEdit
    {
        void StartEditing(bool withUndoRedo);
        void StopEditing(bool saveEdits);
        bool IsBeingEdited();
        void StartEditOperation();
        void StopEditOperation();
        void AbortEditOperation();
        void HasEdits(ref bool pHasEdits);
        void EnableUndoRedo();
        void DisableUndoRedo();
    }
}
