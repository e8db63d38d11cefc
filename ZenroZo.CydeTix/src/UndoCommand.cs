using System;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using DevExpress.XtraEditors;
using ZenroZo.Utility;
using ZenroZo.FrameWork;

namespace ZenroZo.CydeTix
{
    /// <summary>
    /// Summary description for UndoCommand.
    /// </summary>
    public class UndoCommand : BaseCommand
    {
        /// <summary>
        /// Set from the hook in OnCreate. It is null when the hook is not a map control; OnClick
        /// then throws at ClearSelection, and the catch shows the error.
        /// </summary>
        IMapControlDefault m_pMapControl = null;

        public UndoCommand()
        {
            m_category = "GISEdit.EditManager";
            m_message = "撤消编辑";
            m_name = "撤消编辑";
            m_toolTip = "撤消编辑";
            m_caption = "UndoCommand";
        }

        #region Overridden Class Methods

        /// <summary>
        /// Occurs when this command is created.  Use to initialize resources for the command.
        /// </summary>
        /// <param name="hook">An object that references the hook for this command.</param>
        public override void OnCreate(object hook)
        {
            m_pMapControl = hook as IMapControlDefault;

        }

        /// <summary>
        /// Occurs when the command is clicked.  Place the command's main functionality within this method.
        /// </summary>
        public override void OnClick()
        {
            try
            {
                Global.OutputMessage(this, "撤销: 撤消已编辑的内容");
                Common.Undo();
                // Runs only after Common.Undo returns. If Undo throws, the selection is kept.
                m_pMapControl.Map.ClearSelection();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.ToString());
            }

        }

       
        public override bool Enabled
        {
            get
            {
                // Enabled only during an edit session with at least one undo entry. A null stack
                // counts as nothing to undo.
                if (Common.IsStartEdit && Common.UndoStack != null && Common.UndoStack.Count > 0)
                {

                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion
    }
}
