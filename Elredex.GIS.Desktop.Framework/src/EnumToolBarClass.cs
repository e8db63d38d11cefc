/*
 * Presents a plain IEnumerator, assigned through the Enumerator property after construction, as a
 * toolbar enumerator. Until an enumerator is set, Reset does nothing and Next returns null.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.SystemUI;
using System.Windows.Forms;
using DevExpress.XtraBars;
using System.Collections;
using Elredex.Framework;


namespace Elredex.GIS.Desktop.Framework
{
    #region Class EnumToolBarClass
    internal class EnumToolBarClass : IEnumToolBar
    {
        private IEnumerator m_pEnumerator;

        public EnumToolBarClass()
        {
            m_pEnumerator = null;
        }

        public IEnumerator Enumerator
        {
            get
            {
                return m_pEnumerator;
            }
            set
            {
                m_pEnumerator = value;
            }
        }

        #region IEnumToolBar 成员

        public void Reset()
        {
            if (m_pEnumerator != null)
            {
                m_pEnumerator.Reset();
            }
        }

        public IToolBar Next()
        {
            // Current is cast to IToolBar, so the wrapped sequence must hold only IToolBar items
            // or the cast throws. Both the end of the sequence and a missing enumerator return
            // null, so null marks the end.
            if (m_pEnumerator != null && m_pEnumerator.MoveNext())
            {
                return (IToolBar)m_pEnumerator.Current;
            }
            else
                return null;
        }
        #endregion
    }
    #endregion
}
