/*
 * Holds application-wide static state for plan design: the list of plan projects, the project
 * currently selected, and the point and line feature classes in use. LoadPlanProjects replaces the
 * list with one deserialized from XML, and PlanProject defines the fields that the XML carries.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using ESRI.ArcGIS.Geodatabase;

namespace Elredex.Pipe.BaseBusiness
{
    public class PlanProjectSetHandler
    {
        /// <summary>
        /// The list starts empty so PlanProjects is non-null before any load. Assigning through the
        /// setter replaces the list object, so references taken earlier keep the old list.
        /// </summary>
        private static List<PlanProject> m_pPlanProjects = new List<PlanProject>();

        public static List<PlanProject> PlanProjects
        {
            get { return m_pPlanProjects; }
            set { m_pPlanProjects = value; }
        }

        /// <summary>
        /// The plan list kept beside the map documents (Project/PlanProjects.xml in the program folder), read when plan
        /// design opens; with no file the list stays as it is.
        /// </summary>
        public static void LoadPlanProjects()
        {
            string file = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Project", "PlanProjects.xml");
            if (System.IO.File.Exists(file))
                PlanProjects = Elredex.Framework.ObjectXMLSerializer<List<PlanProject>>.Load(file);
        }

        /// <summary>
        /// This is null until a caller sets it, and nothing here keeps it in step with the contents
        /// of PlanProjects.
        /// </summary>
        private static PlanProject pCurrentPlanProject;
        public static PlanProject CurrentPlanProject
        {
            get { return pCurrentPlanProject; }
            set { pCurrentPlanProject = value; }
        }

        /// <summary>
        /// Both feature classes are null until assigned, and they are shared by every user of this
        /// static class.
        /// </summary>
        private static IFeatureClass pPointFeatureClass;
        public static IFeatureClass PointFeatureClass
        {
            get { return pPointFeatureClass; }
            set { pPointFeatureClass = value; }
        }

        private static IFeatureClass pLineFeatureClass;
        public static IFeatureClass LineFeatureClass
        {
            get { return pLineFeatureClass; }
            set { pLineFeatureClass = value; }
        }
    }

    [Serializable]
    [XmlRoot("PlanProject")]
    public class PlanProject
    {
        private bool bIsChoose;

        /// <summary>
        /// IsChoose is left out of the XML, so the choice is not saved and reads back as false
        /// after LoadPlanProjects.
        /// </summary>
        [XmlIgnore]
        public bool IsChoose
        {
            get { return bIsChoose; }
            set { bIsChoose = value; }
        }

        private string strProjectName;
        [XmlElement]
        public string ProjectName
        {
            get { return strProjectName; }
            set { strProjectName = value; }
        }

        private string strProjectID;
        [XmlElement]
        public string ProjectID
        {
            get { return strProjectID; }
            set { strProjectID = value; }
        }

        private string strProjectDataFileName;
        [XmlElement]
        public string ProjectDataFileName
        {
            get { return strProjectDataFileName; }
            set { strProjectDataFileName = value; }
        }
    }
}
