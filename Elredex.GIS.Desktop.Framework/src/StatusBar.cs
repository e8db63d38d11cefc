/*
 * Shows status text in a DevExpress bar through the IStatusBar interface. After construction, the
 * caller attaches the host bar or control and the message and mouse-position items through the
 * public properties. Each text property reads or writes the Caption of its item. When no item is
 * attached, reads return an empty string and writes are ignored. Visibility is read and set on
 * whichever kind of host object was attached.
 */
using Elredex.Framework;
using DevExpress.XtraBars;
using System.Windows.Forms;

namespace Elredex.GIS.Desktop.Framework
{
    public class StatusBar:IStatusBar
    {
        private DevExpress.XtraBars.BarStaticItem m_pMessageItem = null;
        private DevExpress.XtraBars.BarStaticItem m_pMapPositionItem = null;
        private DevExpress.XtraBars.BarStaticItem m_pPagePositionItem = null;
        /// <summary>
        /// Typed as object so it can hold either a DevExpress Bar or a WinForms Control;
        /// get_Visible and set_Visible check the runtime type to pick the matching Visible
        /// property.
        /// </summary>
        private object m_ctrBar = null;
        public StatusBar()
        {
        }
        public object StatusBarControl
        {
            get { return m_ctrBar; }
            set { m_ctrBar = value; }
        }
        /// <summary>
        /// Item whose Caption backs ToolTipMessage; until it is assigned, that property reads as an
        /// empty string and drops any value written to it.
        /// </summary>
        public DevExpress.XtraBars.BarStaticItem BarMessageItem
        {
            get { return m_pMessageItem; }
            set { m_pMessageItem = value; }
        }
        /// <summary>
        /// Item whose Caption backs MapPositionMessage, so the mouse-position text goes wherever
        /// this points.
        /// </summary>
        public DevExpress.XtraBars.BarStaticItem BarMousePositionItem
        {
            get { return m_pMapPositionItem; }
            set { m_pMapPositionItem = value; }
        }

        #region IStatusBar 成员

        public void HideProgressAnimation()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public void HideProgressBar()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Reads and writes the Caption of the message item, with no formatting applied.
        /// </summary>
        public string ToolTipMessage
        {
            get
            {
                // An empty string stands in for "no item" so callers can concatenate or compare
                // without a null check.
                if (m_pMessageItem != null)
                {
                    return m_pMessageItem.Caption;
                }
                else
                    return "";
            }
            set
            {
                // With no item attached, the assignment is dropped silently rather than stored for
                // later.
                if (m_pMessageItem != null)
                {
                    m_pMessageItem.Caption = value;
                }
            }
        }

        public string MapPositionMessage
        {
            get
            {
                if (m_pMapPositionItem != null)
                {
                    return m_pMapPositionItem.Caption;
                }
                else
                    return "";
            }
            set
            {
                if (m_pMapPositionItem != null)
                {
                    m_pMapPositionItem.Caption = value;
                }
            }
        }

        /// <summary>
        /// Follows the same null-guarded Caption pattern as the two message properties above, using
        /// the page-position item.
        /// </summary>
        public string PagePositionMessage
        {
            get
            {
                if (m_pPagePositionItem != null)
                {
                    return m_pPagePositionItem.Caption;
                }
                else
                    return "";
            }
            set
            {
                if (m_pPagePositionItem != null)
                {
                    m_pPagePositionItem.Caption = value;
                }
            }
        }

        /// <summary>
        /// Maps the flag onto DevExpress visibility: true gives Always, false gives Never; nothing
        /// happens when no page-position item is attached.
        /// </summary>
        public void PagePositionItemVisible(bool visible)
        {
            if (m_pPagePositionItem != null)
            {
                if (visible)
                {
                    m_pPagePositionItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
                else
                {
                    m_pPagePositionItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
            }
        }

        public void PlayProgressAnimation(bool playAnim)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public IStepProgressor ProgressBar
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }

        public void ShowProgressAnimation(string Message, string animationPath)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public void ShowProgressBar(string Message, int min, int max, int Step, bool onePanel)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public void StepProgressBar()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Returns false when no host is attached, so a missing bar reads as hidden.
        /// </summary>
        public bool get_Visible()
        {
            if (m_ctrBar != null)
            {
                // The Bar check runs first; any other non-null host is cast to Control and its
                // Visible is read.
                if (m_ctrBar is DevExpress.XtraBars.Bar)
                    return (m_ctrBar as DevExpress.XtraBars.Bar).Visible;
                else
                    return (m_ctrBar as Control).Visible;
            }
            else
                return false;
        }

        /// <summary>
        /// Does nothing when no host is attached; otherwise it uses the same Bar-then-Control
        /// dispatch as get_Visible.
        /// </summary>
        public void set_Visible(bool visible)
        {
            if (m_ctrBar != null)
            {
                if (m_ctrBar is DevExpress.XtraBars.Bar)
                    (m_ctrBar as DevExpress.XtraBars.Bar).Visible = visible;
                else
                    (m_ctrBar as Control).Visible = visible;
            }
        }

        #endregion
    }
}
