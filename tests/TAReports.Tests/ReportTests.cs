/*
 * Tests for the run-status reports: each test fills a temporary AppFolder with run rows, saves the
 * log, then builds a report and checks what Generate returns and the per-status counts. Some
 * reports go through SaveAndOpen so the options are saved and read back as a report of the given
 * ReportType before generating, while others are built straight on LogPath. The date ranges, the
 * All, specific-file and specific-folder options, which outcomes count as failed, and the error
 * codes for a missing log or folder are covered in turn.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TAReports;
using Xunit;

namespace TAReports.Tests
{
    public class RunReportTests
    {
        /// <summary>
        /// Noon of the current day, so every AddDays offset lands mid-day on its own date.
        /// </summary>
        private static readonly DateTime Today = DateTime.Today.AddHours(12);

        [Fact]
        public void TestReport_AllSplitsTheTestRunsOfToday()
        {
            // Each test works inside an AppFolder whose Dispose closes the using block, so no
            // files are shared between tests.
            using (AppFolder app = new AppFolder())
            {
                app.Run(@"Tests\a.tamx", Today, RunOutCome.Pass);
                app.Run(@"Tests\b.tamn", Today, RunOutCome.Fail);
                app.Run(@"Flows\c.wkfx", Today, RunOutCome.Pass);
                // The ten-day-old run falls outside the Today range, leaving three runs of today,
                // one of them a Fail.
                app.Run(@"Tests\d.tamx", Today.AddDays(-10), RunOutCome.Pass);
                app.SaveLog();

                // SaveAndOpen gets a report built with a null log path and is expected to hand
                // back a report ready to generate against this folder's log.
                TAReport report = app.SaveAndOpen(new TATestReport(null) { DateOptionText = DateRange.Today }, ReportType.TestRun);

                Assert.True(report.Generate());
                Assert.Equal("AllRun:3 Completed:2 Failed:1", AppFolder.Counts(report));
                // The single failed row is b, and its FileLocation is stored without the
                // application folder in front.
                Assert.Equal(@"Tests\b.tamn", report.ReportOutputData[RunStatus.Failed].Rows[0]["FileLocation"]);
            }
        }

        [Fact]
        public void WorkFlowReport_AllTakesWorkflowRunsOfTheLast7DaysUpToNow()
        {
            using (AppFolder app = new AppFolder())
            {
                app.Run(@"Flows\a.wkfx", Today, RunOutCome.Pass);
                app.Run(@"Flows\b.wkfl", Today.AddDays(-3), RunOutCome.Error);
                // Run c, twenty days back, is the only run older than seven days; b, three days
                // back, ends in Error.
                app.Run(@"Flows\c.wkfx", Today.AddDays(-20), RunOutCome.Pass);
                app.Run(@"Tests\d.tamx", Today, RunOutCome.Pass);
                app.SaveLog();

                TAReport report = app.SaveAndOpen(new TAWorkFlowReport(null) { DateOptionText = DateRange.Last7Days }, ReportType.WorkFlowRun);

                Assert.IsType<TAWorkFlowReport>(report);
                Assert.True(report.Generate());
                Assert.Equal("AllRun:3 Completed:2 Failed:1", AppFolder.Counts(report));
            }
        }

        [Fact]
        public void ROIReport_TakesAllTestRunsOfCustomDatesFromTestReports()
        {
            using (AppFolder app = new AppFolder())
            {
                // The custom range runs from the 10th to the 12th: b at 23:00 on the end day must
                // still count, and c, a month later, lies outside.
                app.Run(@"Tests\a.tamx", new DateTime(2026, 3, 11, 9, 0, 0), RunOutCome.Pass);
                app.Run(@"Tests\b.tamn", new DateTime(2026, 3, 12, 23, 0, 0), RunOutCome.Warning);
                app.Run(@"Tests\c.tamx", new DateTime(2026, 4, 1), RunOutCome.Pass);
                app.Run(@"Flows\d.wkfx", new DateTime(2026, 3, 11), RunOutCome.Pass);
                // This log is saved with the "TestReports" argument rather than the default used
                // elsewhere.
                app.SaveLog("TestReports");
                TAROIReort saving = new TAROIReort(null)
                {
                    DateOptionText = DateRange.None,
                    ReportStartDate = new DateTime(2026, 3, 10),
                    ReportEndDate = new DateTime(2026, 3, 12)
                };

                TAReport report = app.SaveAndOpen(saving, ReportType.ROI);

                Assert.IsType<TAROIReort>(report);
                // The reopened report is expected to carry the None option and the custom start
                // date it was saved with.
                Assert.Equal(reportOptionType.None, report.reportOption);
                Assert.Equal(new DateTime(2026, 3, 10), report.ReportStartDate);
                Assert.True(report.Generate());
                Assert.Equal("AllRun:3 Completed:2 Failed:1", AppFolder.Counts(report));
            }
        }

        [Fact]
        public void RunSuiteReport_AllTakesTheRunSuitesFolder()
        {
            using (AppFolder app = new AppFolder())
            {
                // The first two backslash-separated parts of RUNSUIT_ALL_OPTION_SET name the
                // folders that nightly.rsu is created in.
                string[] suites = TAReport.RUNSUIT_ALL_OPTION_SET.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                app.File(suites[0], suites[1], "nightly.rsu");
                // The location as the report lists it: relative on Windows, the whole path here
                app.Run(Path.Combine(app.Root, suites[0], suites[1], "nightly.rsu").Replace(app.Root + @"\", ""), Today, RunOutCome.Pass);
                // A suite file in another folder, expected to be left out, so only one run is
                // counted.
                app.Run(@"Flows\other.rsu", Today, RunOutCome.Pass);
                app.SaveLog();

                TAReport report = app.SaveAndOpen(new TARunSuitReport(null) { DateOptionText = DateRange.Today }, ReportType.RunSuiteStatus);

                Assert.IsType<TARunSuitReport>(report);
                Assert.True(report.Generate());
                Assert.Equal("AllRun:1 Completed:1 Failed:0", AppFolder.Counts(report));
            }
        }

        [Fact]
        public void SpecificFilesAndFolderOptionsTakeOnlyTheirFilesRunAlone()
        {
            using (AppFolder app = new AppFolder())
            {
                app.Run(@"Tests\a.tamx", Today, RunOutCome.Pass);
                // A second run of a.tamx with 2 as the last argument, next to the default call
                // above.
                app.Run(@"Tests\a.tamx", Today, RunOutCome.Pass, 2);
                app.Run(@"Tests\b.tamn", Today, RunOutCome.Fail);
                app.Run(@"Other\c.tamx", Today, RunOutCome.Pass);
                app.File("Folder", "e.tamx");
                app.File("Folder", "f.tamn");
                app.Run(Path.Combine(app.Root, "Folder", "e.tamx").Replace(app.Root + @"\", ""), Today, RunOutCome.Pass);
                app.Run(Path.Combine(app.Root, "Folder", "f.tamn").Replace(app.Root + @"\", ""), Today, RunOutCome.Pass);
                app.SaveLog();

                // Built straight on LogPath without SaveAndOpen; the specific files are given as
                // full paths under the application folder.
                TATestReport files = new TATestReport(app.LogPath)
                {
                    reportOption = reportOptionType.SpecificObject,
                    SpecificFilesPath = new[] { app.Root + @"\Tests\a.tamx", app.Root + @"\Tests\b.tamn" },
                    TAApplicationPath = app.Root,
                    DateOptionText = DateRange.AllTime
                };
                Assert.True(files.Generate());
                // Of the runs of a and b, the report is expected to count two, with b's Fail among
                // them; c in Other is not chosen.
                Assert.Equal("AllRun:2 Completed:2 Failed:1", AppFolder.Counts(files));

                // The folder report sets no DateOptionText, unlike the files report above.
                TATestReport folder = new TATestReport(app.LogPath)
                {
                    reportOption = reportOptionType.SpecificFolder,
                    SpecificFolderPath = Path.Combine(app.Root, "Folder"),
                    TAApplicationPath = app.Root
                };
                Assert.True(folder.Generate());
                // Both e and f in Folder ran today, yet only one run is expected in AllRun.
                Assert.Equal("AllRun:1 Completed:1 Failed:0", AppFolder.Counts(folder));
            }
        }

        [Fact]
        public void FailedRunsAreFailWarningMajorWarningAndError()
        {
            using (AppFolder app = new AppFolder())
            {
                // One run of the same flow is logged for each RunOutCome value.
                foreach (RunOutCome outcome in Enum.GetValues(typeof(RunOutCome)))
                    app.Run(@"Flows\a.wkfx", Today, outcome);
                app.SaveLog();
                TAWorkFlowReport report = new TAWorkFlowReport(app.LogPath) { DateOptionText = DateRange.AllTime };

                Assert.True(report.Generate());
                // All five runs are completed, and four of them are expected under Failed, leaving
                // Pass as the one that is not.
                Assert.Equal("AllRun:5 Completed:5 Failed:4", AppFolder.Counts(report));
            }
        }

        [Fact]
        public void NoFinishedRunOfTheChosenFilesGivesNoReport()
        {
            using (AppFolder app = new AppFolder())
            {
                app.Run(@"Tests\a.tamx", Today, RunOutCome.Pass);
                // The only row's RunStatus is overwritten with the Completed value as an int
                // before saving.
                app.Log.Rows[0]["RunStatus"] = (int)RunStatus.Completed;
                app.SaveLog();

                Assert.False(new TATestReport(app.LogPath) { DateOptionText = DateRange.AllTime }.Generate());
                // Neither a, which has the one altered row, nor b, which has no row at all, may
                // produce a report.
                foreach (string file in new[] { @"\Tests\a.tamx", @"\Tests\b.tamx" })
                {
                    TATestReport files = new TATestReport(app.LogPath)
                    {
                        reportOption = reportOptionType.SpecificObject,
                        SpecificFilesPath = new[] { app.Root + file },
                        TAApplicationPath = app.Root,
                        DateOptionText = DateRange.AllTime
                    };
                    Assert.False(files.Generate());
                }
            }
        }

        [Fact]
        public void EmptyOrUnreadableLogGivesNoReportAndLeavesTheLogFree()
        {
            using (AppFolder app = new AppFolder())
            {
                // An empty file and one with an unclosed root element are both tried.
                foreach (string content in new[] { "", "<ReportDB>" })
                {
                    File.WriteAllText(app.LogPath, content);

                    Assert.False(new TATestReport(app.LogPath).Generate());
                    // Opening with FileShare.None throws if Generate still held the log open, so
                    // this proves the file was released.
                    new FileStream(app.LogPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
                }
            }
        }

        [Fact]
        public void MissingDataSourceOrFolderSetsTheError()
        {
            using (AppFolder app = new AppFolder())
            {
                // No SaveLog has run yet, so the log file does not exist.
                TATestReport noLog = new TATestReport(app.LogPath);
                Assert.False(noLog.Generate());
                Assert.Equal(ErrCode.LogFileNotFound, noLog.MyException);

                // The log is saved first, so the missing folder, not the log, is what makes
                // Generate fail.
                app.SaveLog();
                TAWorkFlowReport noFolder = new TAWorkFlowReport(app.LogPath)
                {
                    reportOption = reportOptionType.SpecificFolder,
                    SpecificFolderPath = Path.Combine(app.Root, "none")
                };
                Assert.False(noFolder.Generate());
                Assert.Equal(ErrCode.FolderNotFound, noFolder.MyException);
            }
        }
    }
}
