using MELRERO.ReportEngine;
using Xunit;

namespace Tests.ReportEngine {

    public class FilterCriteriaTests {

        [Fact]
        public void AFilterWithBracesInAValueAndAnEmptyGroupGivesItsWhereClause() {
            // A group with one condition and an empty sub-group.
            var options = new ReportOptions("<ReportOptions><FilterCriteria><CriteriaGroup link=\"and\">"
                + "<Criteria dsSqlIdentifier=\"cf.value\" dsDelimitAsType=\"STRING\">Team {1}</Criteria>"
                + "<CriteriaGroup link=\"or\" /></CriteriaGroup></FilterCriteria></ReportOptions>");

            Assert.Equal("WHERE (cf.value = 'Team {1}')", options.CriteriaGroup.GetSqlWhereClause(true));
        }

        [Fact]
        public void TheDeploymentStatusByMachineIdFindsTheDeploymentStatusByMachineReport() {
            // The report runner picks the first definition whose id equals the requested one.
            var definition = System.Linq.Enumerable.First(ManualReportDefinitions.ReportDefinitions, d => d.Id == ReportId.DeploymentStatusByMachine);

            Assert.Equal("MELRERO.Protect.Reports.RptDeploymentStatusByMachine", definition.ClassName);
        }
    }
}
