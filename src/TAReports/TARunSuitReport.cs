namespace TAReports
{
    /// <summary>
    /// Generates the status report of run suites; the All option covers the run suites folder
    /// RUNSUIT_ALL_OPTION_SET under the application path
    /// </summary>
    public class TARunSuitReport : TAWorkFlowReport
    {
        /// <summary>
        /// This Contructor is used to set the Data Source Report
        /// </summary>
        /// <param name="DSFilePath">Data Source File</param>
        public TARunSuitReport(string DSFilePath) : base(DSFilePath)
        {
            // Run suites are found by their folder, whatever their extension
            NewExtension = string.Empty;
        }

        /// <summary>
        /// Specific files and folders as the workflow report does; All as the run suites folder
        /// </summary>
        /// <returns>Completion Status</returns>
        public override bool Generate()
        {
            if (reportOption != reportOptionType.All)
            {
                return base.Generate();
            }
            return FillMasterDataSet(DataSourceFilePath) && FolderSpecificRun(TA_ApplicaitonPath + RUNSUIT_ALL_OPTION_SET, NewExtension);
        }
    }
}
