/*
 * Tests for the timeline reports, which sort log entries by kind (Created, Modified, Deleted, run
 * results) into separate tables. Each test writes entries with AppFolder.Entry, saves the log, and
 * checks Generate and the per-table counts under the date range, the file or folder option and the
 * FilterProperty list. Options round-trip through SaveAndOpen in two tests, and FilterRunData is
 * also called directly on an unsaved table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TAReports;
using Xunit;

namespace TAReports.Tests
{
    public class TimelineReportTests
    {
        [Fact]
        public void TestTimeline_AllPutsEachEntryKindOfTodayOrOfAllTimeInItsTable()
        {
            using (AppFolder app = new AppFolder())
            {
                // Midnight of today, used as both start and end of the range in these tests.
                DateTime today = DateTime.Today;
                app.Entry(@"\Tests\a.tamx", Status.Created, RunStatus.Created, today);
                // The older Created entry of a is counted only once the range is widened to all
                // time.
                app.Entry(@"\Tests\a.tamx", Status.Created, RunStatus.Created, new DateTime(2001, 5, 20));
                app.Entry(@"\Tests\a.tamx", Status.Modified, RunStatus.Modified, today);
                app.Entry(@"\Tests\b.tamx", Status.Deleted, RunStatus.Deleted, today);
                app.Entry(@"\Tests\a.tamx", Status.Run, RunStatus.Completed, today);
                // A Failed run entry; the expected counts for this report list no Failed table.
                app.Entry(@"\Tests\a.tamx", Status.Run, RunStatus.Failed, today);
                // A plain run row is added next to the timeline entries in the same log.
                app.Run(@"Tests\a.tamx", today, RunOutCome.Pass);
                // A log with a TransactionLog table and no AUT table
                app.Log.TableName = "TransactionLog";
                app.SaveLog();
                // Arguments are the log path, the option, start and end dates, and the
                // FilterProperty list of kinds to keep.
                TATestTimelineReport saving = new TATestTimelineReport(null, reportOptionType.All, today, today, new List<int> { 1, 2, 3, 4 });
                saving.DateOptionText = DateRange.Today;

                TATestTimelineReport report = Assert.IsType<TATestTimelineReport>(app.SaveAndOpen(saving, ReportType.TestTimeline));

                // The saved FilterProperty list is expected back unchanged after reopening.
                Assert.Equal(new List<int> { 1, 2, 3, 4 }, report.FilterProperty);
                Assert.True(report.Generate());
                // For today, each kind holds one entry; only the older Created entry is left out.
                Assert.Equal("Completed:1 Created:1 Modified:1 Deleted:1", AppFolder.Counts(report));

                // Only the date option changes; the same saving object is saved and reopened
                // again.
                saving.DateOptionText = DateRange.AllTime;
                report = Assert.IsType<TATestTimelineReport>(app.SaveAndOpen(saving, ReportType.TestTimeline));

                Assert.True(report.Generate());
                Assert.Equal("Completed:1 Created:2 Modified:1 Deleted:1", AppFolder.Counts(report));
            }
        }

        [Fact]
        public void WorkFlowTimeline_SpecificFilesKeepTheChosenKindWithinCustomDatesAcrossAYearEnd()
        {
            using (AppFolder app = new AppFolder())
            {
                // File returns the full path of the file it creates, which is passed as the
                // specific file.
                string flow = app.File("Flows", "f.wkfx");
                app.Entry(@"\Flows\f.wkfx", Status.Modified, RunStatus.Modified, new DateTime(2025, 12, 31));
                app.Entry(@"\Flows\f.wkfx", Status.Modified, RunStatus.Modified, new DateTime(2026, 1, 1));
                app.Entry(@"\Flows\f.wkfx", Status.Created, RunStatus.Created, new DateTime(2026, 1, 1));
                // This entry and the one after lie a year off the range, though each shares a
                // month or a day with it, and both must stay out.
                app.Entry(@"\Flows\f.wkfx", Status.Modified, RunStatus.Modified, new DateTime(2025, 1, 31));
                app.Entry(@"\Flows\f.wkfx", Status.Modified, RunStatus.Modified, new DateTime(2026, 12, 1));
                // An entry for another flow on an in-range date, left out because g is not chosen.
                app.Entry(@"\Flows\g.wkfx", Status.Modified, RunStatus.Modified, new DateTime(2026, 1, 1));
                app.SaveLog();
                TAWorkFlowTimelneReport saving = new TAWorkFlowTimelneReport(null)
                {
                    reportOption = reportOptionType.SpecificObject,
                    SpecificFilesPath = new[] { flow },
                    DateOptionText = DateRange.None,
                    ReportStartDate = new DateTime(2025, 12, 30),
                    ReportEndDate = new DateTime(2026, 1, 2),
                    FilterProperty = new List<int> { 3 }
                };

                TAWorkFlowTimelneReport report = Assert.IsType<TAWorkFlowTimelneReport>(app.SaveAndOpen(saving, ReportType.WorkFlowTimeline));

                Assert.Equal(new[] { flow }, report.SpecificFilesPath);
                // The custom end date is expected to survive the save and reopen.
                Assert.Equal(new DateTime(2026, 1, 2), report.ReportEndDate);
                Assert.True(report.Generate());
                // The two Modified entries of f on either side of the year end are the ones
                // counted.
                Assert.Equal("Modified:2", AppFolder.Counts(report));
            }
        }

        [Fact]
        public void FolderOptionKeepsTheChosenKindOfItsFiles()
        {
            using (AppFolder app = new AppFolder())
            {
                app.File("Scripts", "x.pya");
                app.File("Scripts", "y.tamx");
                // The name as the report lists it: the path less the application folder
                string listed = Path.Combine(app.Root, "Scripts", "x.pya").Replace(app.Root, "");
                app.Entry(listed, Status.Created, RunStatus.Created, DateTime.Today);
                app.Entry(listed, Status.Modified, RunStatus.Modified, DateTime.Today);
                // y.tamx gets one Created entry too, so two Created entries lie in the folder.
                app.Entry(Path.Combine(app.Root, "Scripts", "y.tamx").Replace(app.Root, ""), Status.Created, RunStatus.Created, DateTime.Today);
                app.SaveLog();
                TATestTimelineReport report = new TATestTimelineReport(app.LogPath, reportOptionType.SpecificFolder,
                    DateTime.Today, DateTime.Today, new List<int> { 1 })
                {
                    SpecificFolderPath = Path.Combine(app.Root, "Scripts"),
                    TAApplicationPath = app.Root
                };

                Assert.True(report.Generate());
                // With FilterProperty 1, a single Created entry is expected from the folder, and
                // x's Modified entry is dropped.
                Assert.Equal("Created:1", AppFolder.Counts(report));
            }
        }

        [Fact]
        public void UnreadableLogSetsNoDataToDisplayAndLeavesTheLogFree()
        {
            using (AppFolder app = new AppFolder())
            {
                // The unclosed root element makes the log unreadable.
                File.WriteAllText(app.LogPath, "<ReportDB>");
                TATestTimelineReport report = new TATestTimelineReport(app.LogPath, reportOptionType.All,
                    DateTime.Today, DateTime.Today, new List<int> { 1 });

                Assert.False(report.Generate());
                // Unlike the run reports, the timeline report sets NoDataToDisplay when the log
                // cannot be read.
                Assert.Equal(ErrCode.NoDataToDisplay, report.MyException);
                // Throws if Generate left the log open, proving it was released.
                new FileStream(app.LogPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            }
        }

        [Fact]
        public void FilterRunData_SplitsCompletedAndFailedRuns()
        {
            using (AppFolder app = new AppFolder())
            {
                app.Entry(@"\Tests\a.tamx", Status.Run, RunStatus.Completed, DateTime.Today);
                app.Entry(@"\Tests\a.tamx", Status.Run, RunStatus.Failed, DateTime.Today);
                app.Entry(@"\Tests\b.tamx", Status.Run, RunStatus.Failed, DateTime.Today);
                app.Entry(@"\Tests\b.tamx", Status.Created, RunStatus.Created, DateTime.Today);
                // Only the path is given; no option, dates or filter list are set before
                // FilterRunData is called.
                TATestTimelineReport report = new TATestTimelineReport(null);

                // The entries are passed as the in-memory table, with no log saved to disk.
                Assert.True(report.FilterRunData(app.Log));
                // The one Completed and two Failed run entries are split into their tables, and
                // the Created entry of b is in neither.
                Assert.Equal("Completed:1 Failed:2", AppFolder.Counts(report));
            }
        }
    }
}
