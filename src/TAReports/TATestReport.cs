namespace TAReports
{
    /// <summary>
    /// Generates the run report of test files, as TAWorkFlowReport does for workflows
    /// </summary>
    public class TATestReport : TAWorkFlowReport
    {
        /// <summary>
        /// This Contructor is used to set the Data Source Report
        /// </summary>
        /// <param name="DSFilePath">Data Source File</param>
        public TATestReport(string DSFilePath) : base(DSFilePath)
        {
            NewExtension = EXT_TASKFILE;
            OldExtension = OLD_TEST_EXT;
        }
    }
}
