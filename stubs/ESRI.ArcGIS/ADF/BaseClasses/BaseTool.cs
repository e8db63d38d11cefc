// Stand-in for ArcGIS Engine (ESRI.ArcGIS.ADF.BaseClasses.BaseTool): base of a tool, a command that
// takes the map control's mouse and key events while current; its cursor comes from m_cursor.
using System;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.ADF.BaseClasses
{
    public abstract class BaseTool : BaseCommand, ITool
    {
        protected Cursor m_cursor;
        protected bool m_deactivate = true;

        protected BaseTool()
        {
        }

        protected BaseTool(Bitmap bitmap, string caption, string category, Cursor cursor, int helpContextId, string helpFile, string message, string name, string toolTip)
            : base(bitmap, caption, category, helpContextId, helpFile, message, name, toolTip)
        {
            m_cursor = cursor;
        }

        /// <summary>The cursor the tool shows, for a control that can take it as a Cursor.</summary>
        internal Cursor ToolCursor
        {
            get { return m_cursor; }
        }

        /// <summary>The handle of m_cursor, 0 for the control's own cursor.</summary>
        public virtual int Cursor
        {
            get { return m_cursor == null ? 0 : m_cursor.Handle.ToInt32(); }
        }

        public virtual void OnMouseDown(int Button, int Shift, int X, int Y)
        {
        }

        public virtual void OnMouseMove(int Button, int Shift, int X, int Y)
        {
        }

        public virtual void OnMouseUp(int Button, int Shift, int X, int Y)
        {
        }

        public virtual void OnDblClick()
        {
        }

        public virtual void OnKeyDown(int keyCode, int Shift)
        {
        }

        public virtual void OnKeyUp(int keyCode, int Shift)
        {
        }

        public virtual bool OnContextMenu(int X, int Y)
        {
            return false;
        }

        public virtual void Refresh(int hDC)
        {
        }

        public virtual bool Deactivate()
        {
            return m_deactivate;
        }
    }
}
