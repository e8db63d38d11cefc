// Stand-in for ArcGIS Engine (ESRI.ArcGIS.ADF.BaseClasses.BaseCommand): base of a command; its
// name, caption, category, message, tooltip, bitmap and enabled/checked state come from the fields the
// derived class sets.
using System;
using System.Drawing;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.ADF.BaseClasses
{
    public abstract class BaseCommand : ICommand
    {
        protected string m_name;
        protected string m_caption;
        protected string m_category;
        protected string m_message;
        protected string m_toolTip;
        protected string m_helpFile;
        protected int m_helpID;
        protected Bitmap m_bitmap;
        protected bool m_enabled = true;
        protected bool m_checked;

        protected BaseCommand()
        {
        }

        protected BaseCommand(Bitmap bitmap, string caption, string category, int helpContextId, string helpFile, string message, string name, string toolTip)
        {
            m_bitmap = bitmap;
            m_caption = caption;
            m_category = category;
            m_helpID = helpContextId;
            m_helpFile = helpFile;
            m_message = message;
            m_name = name;
            m_toolTip = toolTip;
        }

        public virtual bool Enabled
        {
            get { return m_enabled; }
        }

        public virtual bool Checked
        {
            get { return m_checked; }
        }

        public virtual string Name
        {
            get { return m_name; }
        }

        public virtual string Caption
        {
            get { return m_caption; }
        }

        public virtual string Tooltip
        {
            get { return m_toolTip; }
        }

        public virtual string Message
        {
            get { return m_message; }
        }

        public virtual string HelpFile
        {
            get { return m_helpFile; }
        }

        public virtual int HelpContextID
        {
            get { return m_helpID; }
        }

        /// <summary>A native bitmap handle of m_bitmap, 0 when there is none or none can be made.</summary>
        public virtual int Bitmap
        {
            get
            {
                if (m_bitmap == null)
                    return 0;
                try
                {
                    return m_bitmap.GetHbitmap().ToInt32();
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        public virtual string Category
        {
            get { return m_category; }
        }

        public abstract void OnCreate(object hook);

        public virtual void OnClick()
        {
        }
    }
}
