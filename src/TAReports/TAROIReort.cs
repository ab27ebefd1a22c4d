namespace TAReports
{
    /// <summary>
    /// Generates the ROI report: all test runs of the data source within the report dates,
    /// with no file or folder option
    /// </summary>
    public class TAROIReort : TATestReport
    {
        /// <summary>
        /// This Contructor is used to set the Data Source Report
        /// </summary>
        /// <param name="DSFilePath">Data Source File</param>
        public TAROIReort(string DSFilePath) : base(DSFilePath)
        {
        }

        /// <summary>
        /// Fills AllRun, Completed and Failed with every test run, whatever the report option
        /// </summary>
        /// <returns>Completion Status</returns>
        public override bool Generate()
        {
            return FillMasterDataSet(DataSourceFilePath) && AllRun(NewExtension, OldExtension);
        }
    }
}
