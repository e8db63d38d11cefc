/*
 * Declares callbacks for an editing session: start and stop, feature create, change and delete,
 * undo and redo, sketch events, selection, layer and task changes, and conflicts.
 */
using ESRI.ArcGIS.Geodatabase;

namespace ZenroZo.FrameWork.Snap
{
    public interface IEditEvents
    {
        void AfterDrawSketch(IObject obj);
        void OnChangeFeature(IObject obj);
        void OnConflictsDetected();
        void OnCreateFeature(IObject obj);
        void OnCurrentLayerChanged();
        void OnCurrentTaskChanged();
        void OnDeleteFeature(IObject obj);
        void OnRedo();
        void OnSelectionChanged();
        void OnSketchFinished();
        void OnSketchModified();
        void OnStartEditing();
        void OnStopEditing(bool save);
        void OnUndo();
    }
}
