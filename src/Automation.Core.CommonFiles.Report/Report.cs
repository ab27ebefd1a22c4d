namespace Automation.Core.CommonFiles.Report
{
    /// <summary>
    /// Report definition entry of a report file: what a report covers and over which dates
    /// </summary>
    public class Report
    {
        public enum ReportTypes
        {
            TestRun,
            WorkFlowRun,
            TestTimeline,
            WorkFlowTimeline,
            ROI,
            RunSuite
        }

        public enum OptionTypes
        {
            None,
            All,
            SpecificObject,
            SpecificFolder
        }

        /// <summary>
        /// Creates an empty definition for the given file; the caller adds it to the file's Logs
        /// </summary>
        public Report(ReportFile File)
        {
        }

        public ReportTypes ReportType;
        public OptionTypes OptionType;
        public string OptionVal;
        public string DateOption;
        public string DateOptionText;
        public string StartRangeDate;
        public string EndRangeDate;
        public bool CreateEntriesIncluded;
        public bool RunEntriesIncluded;
        public bool ModifyEntriesIncluded;
        public bool DeleteEntriesIncluded;
    }
}
