/*
 * Saves the static plan-project list to an XML file with ObjectXMLSerializer, loads it back into
 * the same static list, and checks which properties survive the round trip.
 */
using System.Collections.Generic;
using System.IO;
using Elredex.Framework;
using Elredex.Pipe.BaseBusiness;
using Xunit;

namespace Elredex.Pipe.BaseBusiness.Tests
{
    /// <summary>The plan-project settings (022 frmChoosePlanProject / frmPlanDesign) kept as an XML file.</summary>
    public class PlanProjectTests
    {
        [Fact]
        public void PlanProjects_SavedAndLoaded_KeepRecordsButNotTheChoice()
        {
            // The handler's list is static and shared, so this replaces whatever any other test
            // left there.
            PlanProjectSetHandler.PlanProjects = new List<PlanProject>
            {
                new PlanProject { ProjectName = "方案一", ProjectID = "P1", ProjectDataFileName = "plan1.mdb", IsChoose = true },
                new PlanProject { ProjectName = "方案二", ProjectID = "P2", ProjectDataFileName = "plan2.mdb" },
            };
            // The file name is fixed, so every run overwrites the same temp file.
            string file = Path.Combine(Path.GetTempPath(), "planprojects021.xml");

            ObjectXMLSerializer<List<PlanProject>>.Save(PlanProjectSetHandler.PlanProjects, file);
            PlanProjectSetHandler.PlanProjects = ObjectXMLSerializer<List<PlanProject>>.Load(file);

            Assert.Equal(2, PlanProjectSetHandler.PlanProjects.Count);
            Assert.Equal("plan1.mdb", PlanProjectSetHandler.PlanProjects[0].ProjectDataFileName);
            Assert.Equal("P2", PlanProjectSetHandler.PlanProjects[1].ProjectID);
            // The first project was saved with IsChoose true but loads back false, while its file
            // name and ID are kept.
            Assert.False(PlanProjectSetHandler.PlanProjects[0].IsChoose);
        }
    }
}
