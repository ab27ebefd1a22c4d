#region BriviRia : Namespaces

using System;
using System.Data;
using System.IO;
using TAReports;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace TAReports
{
    /// <summary>
    /// Report to generate the Work Flow Timeline of the TestArchitect Script Run
    /// </summary>
    public class TATestTimelineReport : TAReport
    {
        #region TACore : Fields/Variable declaration

        /// <summary>
        /// This List used to filter the xml data
        /// </summary>
        private List<int> iFilterPorpertyList;

        #endregion

        #region TACore: Constructor/Destructor Declaration

        /// <summary>
        /// This default Contructor used to generate the Test time line Report
        /// </summary>
        /// <param name="DSFilePath">specify the data source file location</param>
        public TATestTimelineReport(string DSFilePath)
        {
            iFilterPorpertyList = new List<int>();
            ReportOutputData = new Dictionary<RunStatus, DataTable>();
            MasterData = new DataSet();
            DataSourceFilePath = string.Empty;
            DataSourceFilePath = DSFilePath;
            _myError = ErrCode.None;
        }

        /// <summary>
        /// This Contructor used to generate the Test time line Report with Specific Filter
        /// </summary>
        /// <param name="DSFilePath">specify the data source file location</param>
        /// <param name="FilterType">specify the report filter</param>
        /// <param name="StartDate">specify the start date</param>
        /// <param name="EndDate">specify the end date</param>
        public TATestTimelineReport(string DSFilePath, reportOptionType FilterType, DateTime StartDate, DateTime EndDate)
        {
            iFilterPorpertyList = new List<int>();
            ReportOutputData = new Dictionary<RunStatus, DataTable>();
            MasterData = new DataSet();
            DataSourceFilePath = string.Empty;
            DataSourceFilePath = DSFilePath;
            reportOption = FilterType;
            ReportStartDate = StartDate;
            ReportEndDate = EndDate;
            _myError = ErrCode.None;
        }

        /// <summary>
        /// This Contructor used to generate the Test time line Report for Specific dates
        /// </summary>
        /// <param name="DSFilePath">specify the data source file location</param>
        /// <param name="StartDate">specify the start date</param>
        /// <param name="EndDate">specify the end date</param>
        public TATestTimelineReport(string DSFilePath, DateTime StartDate, DateTime EndDate)
        {
            iFilterPorpertyList = new List<int>();
            ReportOutputData = new Dictionary<RunStatus, DataTable>();
            MasterData = new DataSet();
            DataSourceFilePath = string.Empty;
            DataSourceFilePath = DSFilePath;
            ReportStartDate = StartDate;
            ReportEndDate = EndDate;
            _myError = ErrCode.None;
        }

        /// <summary>
        /// This Contructor is used to set the Data Source Report and its Filter Condition
        /// </summary>
        /// <param name="DSFilePath">Dta Source File</param>
        /// <param name="FilterType">Report Filter Type Paramater</param>
        /// <param name="StartDate">Report Start Date</param>
        /// <param name="EndDate">Report End Date</param>
        public TATestTimelineReport(string DSFilePath, reportOptionType FilterType,
            DateTime StartDate, DateTime EndDate, List<int> FilterPropertyList)
        {
            iFilterPorpertyList = new List<int>();
            ReportOutputData = new Dictionary<RunStatus, DataTable>();
            MasterData = new DataSet();
            DataSourceFilePath = string.Empty;
            DataSourceFilePath = DSFilePath;
            reportOption = FilterType;
            ReportStartDate = StartDate;
            ReportEndDate = EndDate;
            iFilterPorpertyList = FilterPropertyList;
            _myError = ErrCode.None;
        }

        /// <summary>
        /// This Contructor is used to Release the Resources
        /// </summary>
        ~TATestTimelineReport()
        {
            iFilterPorpertyList = null;
            ReportOutputData = null;
            DataSourceFilePath = string.Empty;
            reportOption = reportOptionType.None;
            ReportStartDate = DateTime.Now.Date;
            ReportEndDate = DateTime.Now.Date;
            SpecificFilesPath = null;
            SpecificFolderPath = null;
            _myError = ErrCode.None;
        }
        #endregion

        #region TACore: Public Methods/properties

        /// <summary>
        /// This method is used to dispose alll the resources of this object
        /// </summary>
        public override void Dispose()
        {
            iFilterPorpertyList = null;
            ReportOutputData = null;
            DataSourceFilePath = string.Empty;
            reportOption = reportOptionType.None;
            ReportStartDate = DateTime.Now.Date;
            ReportEndDate = DateTime.Now.Date;
            SpecificFilesPath = null;
            SpecificFolderPath = null;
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
        public Dictionary<RunStatus, DataTable> FilterData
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
        /// This property is used to Set and Get the Created run information
        /// </summary>
        /// <returns></returns>
        public List<int> FilterProperty
        {
            set
            {
                iFilterPorpertyList = value;
            }
            get
            {
                return iFilterPorpertyList;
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
                #region TACore: To set the report filter

                // To set the report details and to set the filter parameters
                if (FillMasterDataSet(DataSourceFilePath))
                {
                    retval = FilterWorkFlowLogData();
                }

                #endregion

                return retval;
            }
            catch
            {
                MyException = ErrCode.SystemException;
                return false;
            }
        }

        /// <summary>
        /// TACore: This method is used to filter run data based upon the run status
        /// </summary>
        /// <param name="AllRunData">specify the TestLog Data which Contails Run Information</param>
        /// <returns>Completion State</returns>
        public bool FilterRunData(DataTable AllRunData)
        {
            try
            {
                if (AllRunData.Rows.Count > 0)
                {
                    //Filter the completed run information
                    DataRow[] iCompletedRunInformation = AllRunData.Select("PROPERTYNAME = " + (int)Status.Run +
                                                                               " AND " + "PROPERTYSTATUS = " + (int)RunStatus.Completed + "");

                    // Check whether collection is empty or not
                    if (iCompletedRunInformation.Count() != 0)
                        FilterData.Add(RunStatus.Completed,
                                       iCompletedRunInformation.CopyToDataTable());

                    //Filter the failed run information
                    DataRow[] iFailedRunInformation = AllRunData.Select("PROPERTYNAME = " + (int)Status.Run +
                                                                            " AND " + "PROPERTYSTATUS = " + (int)RunStatus.Failed + "");

                    // Check whether collection is empty or not
                    if (iFailedRunInformation.Count() != 0)
                        FilterData.Add(RunStatus.Failed,
                                       iFailedRunInformation.CopyToDataTable());
                    return true;
                }
                else
                    return false;
            }
            catch
            {
                MyException = ErrCode.SystemException;
                return false;
            }
        }
        #endregion

        #region TACore: Private Methods

        /// <summary>
        /// To convert the Status to Integer
        /// </summary>
        /// <param name="Status"></param>
        /// <returns>integer value</returns>
        private int ConvertStatusToInteger(Status Status)
        {
            int iStatus = -1;
            switch (Status)
            {
                case TAReports.Status.Created:
                    iStatus = 1;
                    break;

                case TAReports.Status.Run:
                    iStatus = 2;
                    break;

                case TAReports.Status.Modified:
                    iStatus = 3;
                    break;

                case TAReports.Status.Deleted:
                    iStatus = 4;
                    break;
            }
            return iStatus;
        }

        /// <summary>
        /// To set the XML data for dataset and Filter the data
        /// </summary>
        /// <param name="AppPathFilterData">Application Path for filteration</param>
        /// <returns>Completion Status</returns>
        private bool FillMasterDataSet(string AppPathFilterData)
        {
            FileStream iFileStream = null;
            try
            {
                // Get the file information
                FileInfo iFileInfo = new FileInfo(AppPathFilterData);

                // Check whether data source file is exists or not
                if (iFileInfo.Exists)
                {
                    // Clear the master data set values
                    MasterData.Clear();

                    // Open the specified file
                    iFileStream = new FileStream(AppPathFilterData, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                    // An empty data source file holds no log data
                    if (iFileStream.Length <= 0L)
                    {
                        return false;
                    }

                    // Fill the dataset with xml info
                    MasterData.ReadXml(iFileStream);

                    // Remove the unnecessary xml tags
                    if (MasterData.Tables.Contains("TransactionLog") && MasterData.Tables.Contains("AUT"))
                        MasterData.Tables.Remove("AUT");

                    // Flush the file stream
                    iFileStream.Flush();

                    // Retturn success :)
                    return true;
                }
                MyException = ErrCode.None;
                return false;
            }
            catch
            {
                MyException = ErrCode.NoDataToDisplay;
                return false;
            }
            finally
            {
                if (iFileStream != null)
                {
                    iFileStream.Close();
                }
            }
        }

        /// <summary>
        /// TACore: This method is used to filter run information based on the report filter condition
        /// </summary>
        /// <returns></returns>
        private bool FilterWorkFlowLogData()
        {
            try
            {
                // Collecting log information based on the report option
                switch (this.reportOption)
                {
                    //if user selected ALL option
                    case reportOptionType.All:
                        AllSpecifiedRun();
                        break;

                    //if user selected SINGLE OBJECT option 
                    case reportOptionType.SpecificObject:
                        if (SpecificFilesPath.Count() != 0)
                        //Pass the Single or Multiple File path to filter data details
                        {
                            SingleOrMultipleFileEligibilityRun(SpecificFilesPath);
                        }
                        break;

                    //if user selected FOLDER SPECIFIC RUN
                    case reportOptionType.SpecificFolder:
                        if (SpecificFolderPath != string.Empty)
                        //Pass the folder path to filter data details
                        {
                            FolderSpecificEligibilityRun(SpecificFolderPath);
                        }
                        break;
                }
                return true;
            }
            catch
            {
                MyException = ErrCode.None;
                return false;
            }
        }

        /// <summary>
        /// TACore: This method is used to filter log file Data
        /// </summary>
        private void AllSpecifiedRun()
        {
            DataRow[] FilterXmlRow;
            string iPropertyClause = String.Empty;
            DataRow[] PropertyRows;
            DataRow[] EventsFromStartDate;
            DataRow[] EventsUntilEndDate;

            try
            {
                FilterXmlRow = MasterData.Tables[0].Select("Event <> 99");


                #region TACore : Filter based on date condition
                if (FilterXmlRow.Count() == 0)
                    return;

                // Filter the data based on the selected event properties
                iPropertyClause = FilterPropertyClause();
                PropertyRows = FilterXmlRow.CopyToDataTable().Select(iPropertyClause);

                if (PropertyRows.Count() == 0)
                    return;

                // To Filter the Events from the start date
                EventsFromStartDate = PropertyRows.CopyToDataTable().Select(FilterDateClause(true));

                // To Filter the Events up to the end date
                EventsUntilEndDate = EventsFromStartDate.CopyToDataTable().Select(FilterDateClause(false));

                // Add Filtered Data to Report Output Collection
                AddTimeLineRows(EventsUntilEndDate.CopyToDataTable());

                // Releaseing resources;
                MasterData.Dispose();

                #endregion

            }
            catch (Exception)
            {
                MyException = ErrCode.None;
            }
        }

        /// <summary>
        /// TACore: This method is used to filter specific single or multiple script file events
        /// </summary>
        /// <param name="AppPathFilters">Script Event Paths</param>
        private void SingleOrMultipleFileEligibilityRun(string[] AppPathFilters)
        {
            #region TACore : Filter and sort Those Paths

            try
            {
                DataTable TempTable = new DataTable();
                FileInfo ScriptFile;
                DataRow[] FindRowsWithFile;

                // To set all the events of the specified script files
                foreach (string ScriptPath in AppPathFilters)
                {
                    ScriptFile = new FileInfo(ScriptPath);

                    if (ScriptFile.Exists)
                    {
                        FindRowsWithFile = MasterData.Tables[0].Select("FileName = '" +
                            RemoveApplicationPathReference(ScriptPath).Replace("'", "''") + "'");

                        if (FindRowsWithFile.Count() > 0)
                        {
                            TempTable.Merge(FindRowsWithFile.CopyToDataTable());
                        }
                    }
                    ScriptFile = null;
                }

                if (TempTable.Rows.Count == 0) return;

                // To filter the events with the selected properties
                DataRow[] PropertyRows = TempTable.Select(FilterPropertyClause());

                if (PropertyRows.Count() > 0)
                {
                    DataRow[] FromStartDate, UntilEndDate;

                    // Execute Rows from the start date
                    FromStartDate = PropertyRows.CopyToDataTable().Select(FilterDateClause(true));
                    // Execute Rows up to the end date
                    UntilEndDate = FromStartDate.CopyToDataTable().Select(FilterDateClause(false));

                    // Add Filtered Data to Report Output Collection
                    AddTimeLineRows(UntilEndDate.CopyToDataTable());

                    // Releasing Resources
                    MasterData.Dispose();
                }
                TempTable.Dispose();
            }
            catch
            {
                MyException = ErrCode.None;
            }

            #endregion
        }

        /// <summary>
        /// TACore: This method is used to filter script file path in specific folder
        /// </summary>
        /// <param name="AppFolderPath">Specific folder path</param>
        private void FolderSpecificEligibilityRun(string AppFolderPath)
        {
            #region TACore : Filter and Sort Those Folder based on script run property

            try
            {
                // Create a dirctory object with the specified folder path
                DirectoryInfo FilteredFolderPath = new DirectoryInfo(AppFolderPath.Trim());
                DataTable TempTable = new DataTable();

                if (FilteredFolderPath.Exists)
                {
                    // To Search the all available .pya files in the specified folder
                    FileInfo[] FileInFolderPath = FilteredFolderPath.GetFiles("*.pya");
                    DataRow[] FindRowsWithFile;

                    // To set all the events in all the .pya files in the specified folder
                    foreach (FileInfo fileInfo in FileInFolderPath)
                    {
                        FindRowsWithFile = MasterData.Tables[0].Select("FileName = '" +
                            RemoveApplicationPathReference(fileInfo.FullName).Replace("'", "''") + "'");

                        if (FindRowsWithFile.Count() > 0)
                        {
                            TempTable.Merge(FindRowsWithFile.CopyToDataTable());
                        }
                    }

                    if (TempTable.Rows.Count == 0) return;

                    // To filter the events with the selected properties
                    DataRow[] PropertyRows = TempTable.Select(FilterPropertyClause());

                    if (PropertyRows.Count() > 0)
                    {
                        DataRow[] FromStartDate, UntilEndDate;

                        // Execute Rows from the start date
                        FromStartDate = PropertyRows.CopyToDataTable().Select(FilterDateClause(true));
                        // Execute Rows up to the end date
                        UntilEndDate = FromStartDate.CopyToDataTable().Select(FilterDateClause(false));

                        // Add Filtered Data to Report Output Collection
                        AddTimeLineRows(UntilEndDate.CopyToDataTable());

                        // Releaseing Resources
                        MasterData.Dispose();
                    }
                }
                else
                {
                    MyException = ErrCode.None;

                    //releasing the resources
                    FilteredFolderPath = null;
                    TempTable.Dispose();
                }
            }
            catch
            {
                MyException = ErrCode.None;
            }

            #endregion
        }

        /// <summary>
        /// TACore: This method is used to merge the ata table and set the value based on the filter condition.
        /// </summary>
        /// <param name="EventWithNameData">Holds script events with event name</param>
        /// <param name="EventWithOutNameData">Holds script events without event name</param>
        private void FilterRowDataSources(DataRow[] EventWithNameData, DataRow[] EventWithOutNameData)
        {
            #region TACore : Merge Event started and event Completed Script run

            try
            {
                if (EventWithNameData.Count() != 0 && EventWithOutNameData.Count() != 0)
                {
                    // To get all the events starting
                    DataTable FilteredData = EventWithNameData.CopyToDataTable();

                    if (ReportStartDate != ReportEndDate)
                    {
                        // Execute Row with started and  has completed Event
                        FilteredData.Merge(EventWithOutNameData.CopyToDataTable());
                    }

                    // Add Filtered Data to Report Output Collection
                    AddTimeLineRows(FilteredData);

                    // Releaseing Resources
                    MasterData.Dispose();
                }
                else if (EventWithNameData.Count() != 0)
                {
                    AddTimeLineRows(EventWithNameData.CopyToDataTable());

                    // Releaseing Resources
                    MasterData.Dispose();
                }
                else if (EventWithOutNameData.Count() != 0)
                {
                    AddTimeLineRows(EventWithOutNameData.CopyToDataTable());

                    // Releaseing Resources
                    MasterData.Dispose();
                }
            }
            catch
            {
                MyException = ErrCode.SystemException;
            }
            #endregion
        }

        /// <summary>
        /// TACore : This method is used to remove the ata path from total path - Tested on 23/03/2010
        /// </summary>
        /// <param name="AppPath">script path</param>
        /// <returns>Script name</returns>
        private string RemoveApplicationPathReference(string AppPath)
        {
            if (AppPath != null && AppPath != string.Empty)
            {
                return AppPath.Replace(TA_ApplicaitonPath, "");
            }
            return string.Empty;
        }

        /// <summary>
        /// This method is used to filter with respective to the report filter details
        /// </summary>
        /// <returns>Filter Clause</returns>
        private string FilterPropertyClause()
        {
            string FilterClause = string.Empty;

            for (int iCondition = 0; iCondition < iFilterPorpertyList.Count; iCondition++)
            {
                if (iFilterPorpertyList.Count == 1)
                    FilterClause = "Event" + " = " + Convert.ToString(iFilterPorpertyList[iCondition]);

                else if (iCondition == 0)
                    FilterClause = "Event" + " = " + iFilterPorpertyList[iCondition] + " OR ";

                else
                    FilterClause = FilterClause + "Event" + " = " + iFilterPorpertyList[iCondition] + " OR ";
            }

            // To remove the end "or" word 
            if (iFilterPorpertyList.Count > 1)
                FilterClause = FilterClause.Remove((FilterClause.Length - 4), 4);

            return FilterClause;
        }

        /// <summary>
        /// This Method is used to Add rows to report output collection
        /// </summary>
        /// <param name="FilteredData">Filter Data Table</param>
        /// <returns></returns>
        private bool AddTimeLineRows(DataTable FilteredData)
        {
            try
            {
                if (FilteredData.Rows.Count > 0)
                {
                    // Filtered created eligibility execution details
                    AddOutputRows(RunStatus.Created, FilteredData.Select("PROPERTYNAME = " + (int)Status.Created +
                                                                " AND " + "PROPERTYSTATUS = " + (int)RunStatus.Created + ""));

                    // Filtered updated eligibility execution details
                    AddOutputRows(RunStatus.Modified, FilteredData.Select("PROPERTYNAME = " + (int)Status.Modified +
                                                                " AND " + "PROPERTYSTATUS = " + (int)RunStatus.Modified + ""));

                    // Filtered deleted eligibility execution details
                    AddOutputRows(RunStatus.Deleted, FilteredData.Select("PROPERTYNAME = " + (int)Status.Deleted +
                                                                " AND " + "PROPERTYSTATUS = " + (int)RunStatus.Deleted + ""));

                    // Filtered completed run eligibility execution details
                    AddOutputRows(RunStatus.Completed, FilteredData.Select("PROPERTYNAME = " + (int)Status.Run +
                                                                " AND " + "PROPERTYSTATUS = " + (int)RunStatus.Completed + ""));
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Puts the selected rows into the report output under the given status, when there are any
        /// </summary>
        private void AddOutputRows(RunStatus OutputStatus, DataRow[] SelectedRows)
        {
            if (SelectedRows.Count() != 0)
                FilterData.Add(OutputStatus, SelectedRows.CopyToDataTable());
        }

        /// <summary>
        /// This method is used to set the date range filteration caluse to filter the 
        /// xml data for the specific set of dates
        /// </summary>
        /// <returns>Date Condition</returns>
        private string FilterDateClause(bool isStartEventRequired)
        {
            string ConditionString = string.Empty;

            if (ReportStartDate.Date == ReportEndDate.Date)
            {
                // To Filter the specific date
                ConditionString = string.Format("TAPropertyYear = {0} AND TAPropertyMonth = {1} AND TAPropertyDay = {2}",
                    ReportStartDate.ToString("yyyy"), ReportStartDate.ToString("MM"), ReportStartDate.ToString("dd"));
            }
            else
            {
                if (isStartEventRequired)
                {
                    // Entries on or after the start date
                    ConditionString = string.Format("TAPropertyYear > {0} OR (TAPropertyYear = {0} AND (TAPropertyMonth > {1} OR (TAPropertyMonth = {1} AND TAPropertyDay >= {2})))",
                        ReportStartDate.ToString("yyyy"), ReportStartDate.ToString("MM"), ReportStartDate.ToString("dd"));
                }
                else
                {
                    // Entries on or before the end date
                    ConditionString = string.Format("TAPropertyYear < {0} OR (TAPropertyYear = {0} AND (TAPropertyMonth < {1} OR (TAPropertyMonth = {1} AND TAPropertyDay <= {2})))",
                        ReportEndDate.ToString("yyyy"), ReportEndDate.ToString("MM"), ReportEndDate.ToString("dd"));
                }
            }
            return ConditionString;
        }
        #endregion
    }
}
