namespace TAReports
{
    /// <summary>
    /// The kinds of report that ReportManager saves and opens
    /// </summary>
    public enum ReportType
    {
        None,
        TestRun,
        WorkFlowRun,
        TestTimeline,
        WorkFlowTimeline,
        ROI,
        RunSuiteStatus
    }

    /// <summary>
    /// Predefined date ranges of a report; None stands for custom dates
    /// </summary>
    public enum DateRange
    {
        None,
        Today,
        Yesterday,
        ThisWeek,
        ThisMonth,
        LastWeek,
        LastMonth,
        Last7Days,
        Last30Days,
        AllTime,
        Last12Months
    }

    /// <summary>
    /// Which runs a report covers: all, specific files or a specific folder
    /// </summary>
    public enum reportOptionType
    {
        None,
        All,
        SpecificObject,
        SpecificFolder
    }

    /// <summary>
    /// Run state of a log entry, and the keys of a report's output tables
    /// </summary>
    public enum RunStatus
    {
        AllRun = 1,
        Completed,
        Failed,
        Created,
        Modified,
        Deleted
    }

    /// <summary>
    /// Error codes of the report classes
    /// </summary>
    public enum ErrCode
    {
        None,
        SystemException,
        LogFileNotFound,
        NoDataToDisplay,
        FileNotFound,
        FolderNotFound
    }

    /// <summary>
    /// How a run was started
    /// </summary>
    public enum RunMode
    {
        Single = 1
    }

    /// <summary>
    /// Outcome of a run
    /// </summary>
    public enum RunOutCome
    {
        Pass,
        Fail,
        Warning,
        MajorWarning,
        Error
    }

    /// <summary>
    /// Timeline entry kinds, as saved in a timeline report's filter list
    /// </summary>
    public enum Status
    {
        Created = 1,
        Run = 2,
        Modified = 3,
        Deleted = 4
    }

    public static class Constants
    {
        public const string REPORT_PATH_NOT_FOUND = "Report file not found.";
    }
}
