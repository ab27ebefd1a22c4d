namespace TAReports
{
    /// <summary>
    /// Report to generate the timeline of workflows, with the logic of TATestTimelineReport
    /// </summary>
    public class TAWorkFlowTimelneReport : TATestTimelineReport
    {
        /// <summary>
        /// This default Contructor used to generate the workflow time line Report
        /// </summary>
        /// <param name="DSFilePath">specify the data source file location</param>
        public TAWorkFlowTimelneReport(string DSFilePath) : base(DSFilePath)
        {
        }
    }
}
