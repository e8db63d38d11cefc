using System;
using DevExpress.XtraEditors; 
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ZenroZo.FrameWork;
using ZenroZo.Utility;
namespace ZenroZo.CydeTix
{
    /// <summary>
    /// Summary description for SaveEditsCommand.
    /// </summary>
    public class SaveEditsCommand : BaseCommand
    {
        /// <summary>
        /// Set in OnCreate, but OnClick does not read it.
        /// </summary>
        IMapControlDefault m_pMapControl = null;

        public SaveEditsCommand()
        {
            m_category = "GISEdit.EditManager";
            m_message = "保存编辑";
            m_name = "保存编辑";
            m_toolTip = "保存编辑";
            m_caption = "SaveEditCommand";
        }

        #region Overridden Class Methods

        /// <summary>
        /// Occurs when this command is created.  Use to initialize resources for the command.
        /// </summary>
        /// <param name="hook">An object that references the hook for this command.</param>
        public override void OnCreate(object hook)
        {
            m_pMapControl = hook as IMapControlDefault ;

        }

        /// <summary>
        /// Occurs when the command is clicked.  Place the command's main functionality within this method.
        /// </summary>
        public override void OnClick()
        {
            try
            {
                Global.OutputMessage(this, "保存编辑: 保存编辑的内容");
                // Any exception from saving is shown as full text rather than passed to the host.
                Common.SaveEdit();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.ToString());
            }

        }
        #endregion
        public override bool Enabled
        {
            get
            {
                // Enabled exactly when Common reports an open edit session, whether or not there
                // are pending changes.
                if (Common.IsStartEdit)
                {

                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
