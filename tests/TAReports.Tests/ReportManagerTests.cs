/*
 * Saves reports with ReportManager into a file in a temporary application folder. The test then
 * reads that file back with ReportFile, or opens it with a second manager. The checks cover how
 * options, date ranges and timeline filters are written, that an edit replaces the single
 * definition, and how opening rebuilds the report.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Automation.Core.CommonFiles.Report;
using TAReports;
using Xunit;

namespace TAReports.Tests
{
    public class ReportManagerTests
    {
        [Fact]
        public void SaveReport_WritesPropertiesAndDefinition()
        {
            using (AppFolder app = new AppFolder())
            {
                // The filter holds Status values, where 1 is Created and 3 is Modified, so only
                // create and modify entries are marked included; explicit dates are saved as
                // Custom.
                TATestTimelineReport report = new TATestTimelineReport(null, reportOptionType.SpecificFolder,
                    new DateTime(2026, 3, 10), new DateTime(2026, 3, 12), new List<int> { 1, 3 });
                report.SpecificFolderPath = app.Root + @"\Tests";
                ReportManager manager = new ReportManager(app.ReportPath) { ApplicationPath = app.Root, ShowOnDashboard = true };

                Assert.True(manager.SaveReport(report, ReportType.TestTimeline, false));

                ReportFile file = new ReportFile(app.ReportPath);
                Report saved = (Report)file.Logs[0];
                Assert.Equal("True", file.Properties.OnReportDashBoard);
                Assert.False(string.IsNullOrEmpty(file.Properties.Created));
                Assert.Equal(Report.ReportTypes.TestTimeline, saved.ReportType);
                Assert.Equal(Report.OptionTypes.SpecificFolder, saved.OptionType);
                // A folder option keeps its absolute path, unlike specific files, which are saved
                // relative to the application path.
                Assert.Equal(app.Root + @"\Tests", saved.OptionVal);
                Assert.Equal("Custom", saved.DateOption);
                // The dates are expected as month/day/year text without leading zeros.
                Assert.Equal("3/10/2026", saved.StartRangeDate);
                Assert.Equal("3/12/2026", saved.EndRangeDate);
                Assert.True(saved.CreateEntriesIncluded && saved.ModifyEntriesIncluded);
                Assert.False(saved.RunEntriesIncluded || saved.DeleteEntriesIncluded);
            }
        }

        [Fact]
        public void SaveReport_EditReplacesTheDefinitionAndKeepsCreated()
        {
            using (AppFolder app = new AppFolder())
            {
                ReportManager manager = new ReportManager(app.ReportPath) { ApplicationPath = app.Root };
                Assert.True(manager.SaveReport(new TATestReport(null) { DateOptionText = DateRange.Today }, ReportType.TestRun, false));
                string created = new ReportFile(app.ReportPath).Properties.Created;

                TAWorkFlowReport edited = new TAWorkFlowReport(null) { DateOptionText = DateRange.Last7Days };
                // With true the save replaces the one definition, type included, and keeps Created
                // as first written.
                Assert.True(manager.SaveReport(edited, ReportType.WorkFlowRun, true));

                ReportFile file = new ReportFile(app.ReportPath);
                Report saved = Assert.IsType<Report>(Assert.Single(file.Logs));
                Assert.Equal(created, file.Properties.Created);
                Assert.Equal(Report.ReportTypes.WorkFlowRun, saved.ReportType);
                // The edited report had no option set, and it is saved as All.
                Assert.Equal(Report.OptionTypes.All, saved.OptionType);
                Assert.Equal("Predefined", saved.DateOption);
                Assert.Equal("Last7Days", saved.DateOptionText);
            }
        }

        [Fact]
        public void OpenReport_GivesTheReportOfItsTypeWithAbsolutePathsAndDates()
        {
            using (AppFolder app = new AppFolder())
            {
                string[] files = { app.Root + @"\Tests\a.tamx", app.Root + @"\Tests\b.tamn" };
                TATestReport saving = new TATestReport(null)
                {
                    reportOption = reportOptionType.SpecificObject,
                    SpecificFilesPath = (string[])files.Clone(),
                    DateOptionText = DateRange.Last7Days
                };
                Assert.True(new ReportManager(app.ReportPath) { ApplicationPath = app.Root }.SaveReport(saving, ReportType.TestRun, false));
                // Root\Tests\a.tamx is saved as Tests\a.tamx, with the paths joined by '|'.
                Assert.Equal(@"Tests\a.tamx|Tests\b.tamn", ((Report)new ReportFile(app.ReportPath).Logs[0]).OptionVal);

                // A second manager opens from the file alone, and RunMode true makes opening
                // record LastRunTime.
                ReportManager manager = new ReportManager(app.ReportPath) { ApplicationPath = app.Root, RunMode = true };
                TAReport opened = manager.OpenReport();

                Assert.IsType<TATestReport>(opened);
                Assert.Equal(ReportType.TestRun, manager.OpenReportType);
                Assert.Equal(reportOptionType.SpecificObject, opened.reportOption);
                // Opening puts the application path back in front, giving the absolute paths
                // again.
                Assert.Equal(files, opened.SpecificFilesPath);
                // Last7Days counts today: opened on the 10th, the report runs from the 4th to the
                // 10th.
                Assert.Equal(DateTime.Today.AddDays(-6), opened.ReportStartDate);
                Assert.Equal(DateTime.Today, opened.ReportEndDate);
                Assert.False(string.IsNullOrEmpty(new ReportFile(app.ReportPath).Properties.LastRunTime));
            }
        }

        [Fact]
        public void OpenReport_MissingFileGivesNullAndError()
        {
            // A new Guid name ensures no such file exists.
            ReportManager manager = new ReportManager(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"));

            Assert.Null(manager.OpenReport());
            Assert.Equal(Constants.REPORT_PATH_NOT_FOUND, manager.MyError);
        }
    }
}
