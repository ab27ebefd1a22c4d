#region BriviRia : Namespaces

using System;
using System.Data;
using System.IO;
using System.Linq;
using TAReports;

#endregion

namespace TAReports
{
    /// <summary>
    /// Generates the Run Workflow of the Selected Test Case
    /// </summary>
    public class TAWorkFlowReport : TAReport
    {
        /// <summary>
        /// File extensions of the runs this report covers: the current one and the old one
        /// </summary>
        protected string NewExtension = EXT_WORKFLOW;
        protected string OldExtension = OLD_WORKFLOW_EXT;

        #region TACore : constructors/destructors declaration

        /// <summary>
        /// This Contructor is used to set the Data Source Report
        /// </summary>
        /// <param name="DSFilePath">Data Source File</param>
        public TAWorkFlowReport(string DSFilePath)
        {
            // Set the ta report path
            reportOption = reportOptionType.All;
            ReportStartDate = DateTime.Now.Date;
            ReportEndDate = DateTime.Now.Date;
            DataSourceFilePath = DSFilePath;
            ReportOutputData = new System.Collections.Generic.Dictionary<RunStatus, DataTable>();
            MasterData = new DataSet();
            SpecificFilesPath = null;
            SpecificFolderPath = string.Empty;
            _myError = ErrCode.None;
        }

        /// <summary>
        /// This Contructor is used to set the Data Source Report and its Filter Condition
        /// </summary>
        /// <param name="DSFilePath">Data Source File</param>
        /// <param name="ReportFilter">Report Filter Type Paramater</param>
        /// <param name="StartDate">Report Start Date</param>
        /// <param name="EndDate">Report End Date</param>
        public TAWorkFlowReport(string DSFilePath, reportOptionType ReportFilter,
            DateTime StartDate, DateTime EndDate)
        {
            // Set the ta report path
            MasterData = new DataSet();
            DataSourceFilePath = string.Empty;
            DataSourceFilePath = DSFilePath;
            reportOption = ReportFilter;
            ReportStartDate = StartDate;
            ReportEndDate = EndDate;
            ReportOutputData = new System.Collections.Generic.Dictionary<RunStatus, DataTable>();
            SpecificFilesPath = null;
            SpecificFolderPath = string.Empty;
            _myError = ErrCode.None;
        }

        /// <summary>
        /// This Contructor is used to Release the Resources
        /// </summary>
        ~TAWorkFlowReport()
        {
            DataSourceFilePath = null;
            ReportOutputData = null;
            MasterData = null;
            SpecificFilesPath = null;
            _myError = ErrCode.None;
        }

        #endregion

        #region TACore : Public Methods/Properties

        /// <summary>
        /// This method is used to dispose resources of this object
        /// </summary>
        public override void Dispose()
        {
            DataSourceFilePath = null;
            ReportOutputData = null;
            MasterData = null;
            SpecificFilesPath = null;
            _myError = ErrCode.None;
        }

        /// <summary>
        /// Gets or sets the TA_ApplicationPath
        /// </summary>
        public string TAApplicationPath
        {
            get
            {
                return TA_ApplicaitonPath;
            }
            set
            {
                TA_ApplicaitonPath = value;
            }
        }

        /// <summary>
        /// This property is used to Set and Get the Error Code value
        /// </summary>
        /// <returns>Error Code with appropriate Value</returns>
        public ErrCode MyException
        {
            set
            {
                _myError = value;
            }
            get
            {
                return _myError;
            }
        }

        /// <summary>
        /// This property is used to Set and Get the Created run information
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.Dictionary<RunStatus, DataTable> FilterData
        {
            set
            {
                ReportOutputData = value;
            }
            get
            {
                return ReportOutputData;
            }
        }

        /// <summary>
        /// This is  series event to generate the report based on the various filter condition
        /// </summary>
        /// <returns>Completion Status</returns>
        public override bool Generate()
        {
            try
            {
                bool retval = false;

                // To set the report details and to set the filter parameters
                if (FillMasterDataSet(DataSourceFilePath))
                {
                    retval = FilterWorkFlowLogData();
                }

                return retval;
            }
            catch
            {
                MyException = ErrCode.SystemException;
                return false;
            }
        }

        #endregion

        #region TACore : Private Methods

        /// <summary>
        /// TACore: This method is used to filter run information based on the report filter condition
        /// </summary>
        /// <returns></returns>
        private bool FilterWorkFlowLogData()
        {
            try
            {
                bool retVal = false;

                // Collecting log information based on the report option
                switch (this.reportOption)
                {
                    //if user selected ALL option
                    case reportOptionType.All:
                        retVal = AllRun(NewExtension, OldExtension);
                        break;

                    //if user selected SINGLE OBJECT option 
                    case reportOptionType.SpecificObject:
                        if (SpecificFilesPath != null && SpecificFilesPath.Count() != 0)
                        {
                            //Pass the Single or Multiple File path to filter data details
                            retVal = SingleOrMultipleFileRun(SpecificFilesPath);
                        }
                        else
                            MyException = ErrCode.FileNotFound;
                        break;

                    //if user selected FOLDER SPECIFIC RUN
                    case reportOptionType.SpecificFolder:
                        if (SpecificFolderPath != string.Empty)
                        {
                            //Pass the folder path to filter data details
                            retVal = FolderSpecificRun(SpecificFolderPath, NewExtension);
                        }
                        else
                            MyException = ErrCode.FolderNotFound;
                        break;
                }
                return retVal;
            }
            catch
            {
                MyException = ErrCode.SystemException;
                return false;
            }
        }
        #endregion
    }
}
