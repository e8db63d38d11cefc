/*
 * Holds one catalog entry: ID, name, type, code, description and a data set name, fixed by a
 * constructor or SetValues, plus Exists, Selected and PipeTableName, which callers may set at any
 * time. Equals matches entries by ID alone.
 */
using System;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    [Serializable()]
    public class PipeCatalog
    {
        private string m_Code;
        /// <summary>
        /// Public field with no property; outside code can write it directly as well as through
        /// SetValues.
        /// </summary>
        public string m_DataSet;
        private string m_Desc;
        private bool m_Exists;
        private int m_ID;
        private string m_Name;
        private int m_ParentID;
        private bool m_Selected;
        private string m_Type;
        private string pipeTbName;

        public PipeCatalog()
        {
		    // -1 marks an entry with no ID; m_DataSet and pipeTbName stay null here, unlike the
		    // other strings.
		    m_ID = -1;
		    m_Name = "";
		    m_Desc = "";
            m_Code = "";
		    m_Type = "";
            m_Selected = false;
	    }

        public PipeCatalog(int ID, string Name, string Type, string Code, string Desc, string DataSet)
        {
		    SetValues(ID, Name, Type, Code, Desc, DataSet);
	    }

        public  bool Equals(PipeCatalog Item)
        {
		    return (Item.ID == m_ID);
	    }

        /// <summary>
        /// Also clears Exists and Selected, so reusing an entry resets both flags; PipeTableName
        /// keeps its value.
        /// </summary>
        public void SetValues(int ID, string Name, string Type, string Code, string Desc, string DataSet)
        {
            m_ID = ID;
            m_Name = Name;
            m_Code = Code;
            m_Desc = Desc;
            m_Type = Type;
            m_DataSet = DataSet;
            m_Exists = false;
            m_Selected = false;
        }
        public string Code
        {
            get { return m_Code; }
        }



        public string Description
        {
            get { return m_Desc; }
        }


        public bool Exists
        {
            set { m_Exists = value; }
            get { return m_Exists; }
        }

        public int ID
        {
            get { return m_ID; }
        }

        public string Name
        {
            get { return m_Name; }
        }

        public string PipeTableName
        {
            get { return this.pipeTbName; }
            set { this.pipeTbName = value; }
        }
        public bool Selected
        {
            set { m_Selected = value; }
            get { return m_Selected; }
        }

        public string Type
        {
            get { return m_Type; }
        }
    }

   
}
