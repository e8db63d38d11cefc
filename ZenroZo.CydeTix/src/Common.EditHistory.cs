using ESRI.ArcGIS.Geodatabase;
using ComStructEnumLib;

namespace ZenroZo.CydeTix
{
    /// <summary>
    /// The half of Common that holds the time stamps of an edited feature (start/end time fields,
    /// "99999999999999" = current), undo, dropping a session's edits, and archiving a deleted feature.
    /// </summary>
    public partial class Common
    {
        private const string CurrentEndTime = "99999999999999";

        private static void SetTime(IFeature pFeature, string fieldName, string value)
        {
            int index = pFeature.Fields.FindField(fieldName);
            if (index != -1)
                pFeature.set_Value(index, value);
        }

        /// <summary>A new feature starts at the edit time (now, outside an edit session) and is current.</summary>
        public static void StartFeature(ref IFeature pFeature)
        {
            SetTime(pFeature, ComClass.p_starttime, m_CurEditTimeStr ?? ZenroZo.Utility.DbUtil.GetInstance.GetServerNowDateStr());
            SetTime(pFeature, ComClass.p_endtime, CurrentEndTime);
        }

        /// <summary>A deleted feature ends at the edit time (a feature added in this session then has end = start).</summary>
        public static void EndFeature(ref IFeature pFeature)
        {
            SetTime(pFeature, ComClass.p_endtime, m_CurEditTimeStr);
        }

        /// <summary>
        /// Copies the deleted feature (fields by name, shape, its start and end time) into the history
        /// class, with the kind of change in the history's SJLX field.
        /// </summary>
        public static void DeleteFeatureAndUpdateHisLayer(IFeatureClass pHisFeaClass, ref IFeature pFeature, string sjlx)
        {
            IFeatureCursor pCursor = pHisFeaClass.Insert(true);
            IFeatureBuffer pBuffer = pHisFeaClass.CreateFeatureBuffer();
            for (int i = 0; i < pFeature.Fields.FieldCount; i++)
            {
                int index = pBuffer.Fields.FindField(pFeature.Fields.get_Field(i).Name);
                if (index == -1 || !pBuffer.Fields.get_Field(index).Editable || index == pBuffer.Fields.FindField(pHisFeaClass.ShapeFieldName))
                    continue;
                pBuffer.set_Value(index, pFeature.get_Value(i));
            }
            int sjlxIndex = pBuffer.Fields.FindField("SJLX");
            if (sjlxIndex != -1)
                pBuffer.set_Value(sjlxIndex, sjlx);
            pBuffer.Shape = pFeature.ShapeCopy;
            pCursor.InsertFeature(pBuffer);
            pCursor.Flush();
        }

        /// <summary>
        /// Undoes the last user action (the undo items sharing the newest OperationCode): an added
        /// feature is ended, a deleted one made current again; the items go to the redo stack.
        /// </summary>
        public static void Undo()
        {
            if (m_UndoStack == null || m_UndoStack.Count == 0)
                return;
            int code = ((UndoRedoItem)m_UndoStack.Peek()).OperationCode;
            while (m_UndoStack.Count > 0 && ((UndoRedoItem)m_UndoStack.Peek()).OperationCode == code)
            {
                UndoRedoItem u = (UndoRedoItem)m_UndoStack.Pop();
                IFeature pFeature = u.Feature;
                if (u.OperationType == EditOperationType.Add)
                    EndFeature(ref pFeature);
                else
                    SetTime(pFeature, ComClass.p_endtime, CurrentEndTime);
                pFeature.Store();
                AddToRedoStack(pFeature, u.OperationType, u.OperationCode);
            }
            m_pMapControl.ActiveView.Refresh();
        }

        /// <summary>
        /// Drops the session's edits: added features are deleted, deleted ones made current again.
        /// </summary>
        public static void NotSaveEdit()
        {
            while (m_UndoStack.Count > 0)
            {
                UndoRedoItem u = (UndoRedoItem)m_UndoStack.Pop();
                if (u.OperationType == EditOperationType.Add)
                {
                    u.Feature.Delete();
                }
                else
                {
                    SetTime(u.Feature, ComClass.p_endtime, CurrentEndTime);
                    u.Feature.Store();
                }
            }
            while (m_RedoStack.Count > 0)
            {
                UndoRedoItem u = (UndoRedoItem)m_RedoStack.Pop();
                if (u.OperationType == EditOperationType.Add)
                    u.Feature.Delete();
            }
        }
    }
}
