/*
 * Abstract base for run reports: it loads an XML run log into MasterData, narrows its first table
 * to the runs that matter, and splits the result into three tables in ReportOutputData, keyed by
 * RunStatus. Call FillMasterDataSet first. Then call one of AllRun, SingleOrMultipleFileRun or
 * FolderSpecificRun. Each of these ends in FillTheDataSource, which builds the AllRun, Completed
 * and Failed tables. MasterData and ReportOutputData are never created here, so they must be
 * assigned before any fill method runs. Failures return false instead of throwing, and some paths
 * also record a reason in _myError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Windows.Forms;


namespace TAReports
{
    public abstract class TAReport
    {
        /// <summary>
        /// Extension pairs such as this one and OLD_TEST_EXT go to AllRun together, so runs logged
        /// under either the current or the older extension are both kept.
        /// </summary>
        protected const string EXT_TASKFILE = ".tamx";
        protected const string OLD_TEST_EXT = ".tamn";
        protected const string EXT_WORKFLOW = ".wkfx";
        protected const string OLD_WORKFLOW_EXT = ".wkfl";
        public const string RUNSUIT_ALL_OPTION_SET = "\\Testing Anywhere\\My Run Suites";



        /// <summary>
        /// Starts empty, not null, so reading ReportFilePath before it is set never yields null.
        /// </summary>
        protected string reportFilePath="";

        public string ReportFilePath
        {
            get { return reportFilePath; }
            set { reportFilePath = value; }
        }
        private ReportType thisReportType;
        /// <summary>
        /// ReportStartDate and ReportEndDate are read only by GetDateFilterExpression, only their
        /// date parts count, and they matter only when DateOptionText is not AllTime.
        /// </summary>
        public System.DateTime ReportEndDate;
        public System.DateTime ReportStartDate;
        private DateRange thisDateOptionText;

        public ReportType ReportType
        {
            get { return thisReportType; }
            set { thisReportType = value; }
        }

        /// <summary>
        /// Only Tables[0] is queried after loading; it holds the run rows with columns such as
        /// FileExtension, FileLocation, RunMode, RunStatus, RunOutCome and RunStartTime.
        /// </summary>
        protected System.Data.DataSet MasterData;
        public reportOptionType reportOption;
        public string DataSourceFilePath;
        public string[] SpecificFilesPath;
        public string SpecificFolderPath;
        public string TA_ApplicaitonPath;
        /// <summary>
        /// Cleared at the start of every FillTheDataSource call, so it holds only the latest
        /// selection.
        /// </summary>
        public Dictionary<RunStatus, DataTable> ReportOutputData;
        public DateRange DateOptionText
        {
            get { return thisDateOptionText; }
            set { thisDateOptionText = value; }
        }
        /// <summary>
        /// Written on failure paths only and never reset on success, so it can hold the reason from
        /// an earlier failed call.
        /// </summary>
        protected ErrCode _myError;

        /// <summary>
        /// MasterData is cleared only once the file is known to exist, so an empty file leaves it
        /// empty and returns false without setting _myError. FileShare.ReadWrite lets the log be
        /// read while another process holds it open for writing. Any exception during reading
        /// becomes NoDataToDisplay.
        /// </summary>
        protected bool FillMasterDataSet(string filePath)
        {
            FileStream File = null;
            try
            {
                FileInfo fi = new FileInfo(filePath);
                if (fi.Exists)
                {
                    MasterData.Clear();
                    File = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    if (File.Length > 0)
                    {
                        MasterData.ReadXml(File);
                        // The JPType table is dropped after loading so it does not sit among the
                        // run tables.
                        if (MasterData.Tables.Contains("JPType"))
                        {
                            MasterData.Tables.Remove("JPType");
                        }

                        File.Flush();
                        return true;
                    }
                    else
                    {
                        return false;

                    }
                }
                else
                {
                    _myError = ErrCode.LogFileNotFound;
                    return false;
                }

            }
            catch
            {
                _myError = ErrCode.NoDataToDisplay;
                return false;
            }
            finally
            {
                if (File != null)
                {
                    File.Close();
                }
            }
        }
        /// <summary>
        /// Keeps rows whose FileExtension equals either argument and hands them to
        /// FillTheDataSource. Single quotes are doubled to escape them in the Select expression, so
        /// an extension like a'b becomes 'a''b'. An empty argument, no match, or an exception
        /// returns false without setting _myError.
        /// </summary>
        protected bool AllRun(string NewExtantion, string OldExtantion)
        {
            try
            {
                if (string.IsNullOrEmpty(NewExtantion) == false && string.IsNullOrEmpty(OldExtantion) == false)
                {
                    DataRow[] filteredResults = MasterData.Tables[0].Select(("FileExtension = '" + NewExtantion.Replace("'", "''") + "'") + (" OR FileExtension = '" + OldExtantion.Replace("'", "''") + "'"));

                    if (filteredResults.Count() == 0)
                        return false;

                    DataTable filteredTable = filteredResults.CopyToDataTable();
                    return FillTheDataSource(filteredTable);
                }
                else
                {
                    return false;
                }

            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// For each path, rows are matched on FileLocation in relative form and then narrowed to
        /// RunMode Single. The matches are merged into one table; the first Merge into the empty
        /// table also supplies its columns. Paths with no matching rows are skipped. If nothing
        /// matches at all, the method returns false without setting _myError.
        /// </summary>
        protected bool SingleOrMultipleFileRun(string[] TestFilePath)
        {
            try
            {
                DataTable filteredTable = new DataTable();
                foreach (string filepath in TestFilePath)
                {
                    FileInfo fi = new FileInfo(filepath);
                    DataRow[] filteredResults = MasterData.Tables[0].Select("FileLocation = '" + GetRelativePath(filepath).Replace("'", "''") + "'");
                    if (filteredResults.Count() != 0)
                    {
                        DataRow[] Rows = filteredResults.CopyToDataTable().Select("RunMode=" + ((int)RunMode.Single).ToString());
                        if (Rows.Count() > 0)
                        {
                            filteredTable.Merge(Rows.CopyToDataTable());
                        }
                    }
                }
                if (filteredTable.Rows.Count != 0)
                {
                    return FillTheDataSource(filteredTable);
                }

                return false;
            }
            catch
            {
                _myError = ErrCode.SystemException;
                return false;
            }
        }
        /// <summary>
        /// Lists files matching "*" plus the extension in the folder's top level only and passes
        /// their full paths to SingleOrMultipleFileRun. An empty folder gives an empty array and so
        /// returns false. A missing folder sets FolderNotFound.
        /// </summary>
        protected bool FolderSpecificRun(string FolderPath, string Extention)
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(FolderPath.Trim());
                if (di.Exists)
                {
                    FileInfo[] TaskFiles = di.GetFiles("*" + Extention);
                    string[] TestFilePath = new string[TaskFiles.Count()];
                    int i = 0;
                    foreach (FileInfo file in TaskFiles)
                    {
                        TestFilePath[i] = file.FullName;
                        i = i + 1;
                    }
                    di = null;
                    if (SingleOrMultipleFileRun(TestFilePath) == true)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    _myError = ErrCode.FolderNotFound;
                    di = null;
                    return false;
                }
            }
            catch
            {
                _myError = ErrCode.SystemException;
                return false;
            }
        }
        /// <summary>
        /// Each table comes from the same DataView with a different RowFilter, and ToTable copies
        /// the filtered rows before the next filter is applied. Completed narrows the AllRun rows
        /// to RunMode Single, plus the date range when one is chosen. Failed narrows that further
        /// to outcomes Fail, Warning, MajorWarning or Error.
        /// </summary>
        private bool FillTheDataSource(DataTable dt)
        {
            try
            {

                ReportOutputData.Clear();
                dt.DefaultView.RowFilter = "RunStatus=" + ((int)RunStatus.AllRun).ToString();
                ReportOutputData.Add(RunStatus.AllRun, dt.DefaultView.ToTable());

                // The dictionary is cleared again here so a selection with no AllRun rows leaves
                // no half-filled result behind.
                if (dt.DefaultView.Count == 0)
                {
                    dt.Dispose();
                    ReportOutputData.Clear();
                    return false;
                }
                // The date range is applied to the Completed and Failed tables only; the AllRun
                // table above always spans every date.
                if (DateOptionText != DateRange.AllTime)
                {
                    dt.DefaultView.RowFilter = "RunStatus=" + ((int)RunStatus.AllRun).ToString() + " AND " + GetDateFilterExpression() + (" AND RunMode= " + ((int)RunMode.Single).ToString());
                    ReportOutputData.Add(RunStatus.Completed, dt.DefaultView.ToTable());

                    dt.DefaultView.RowFilter = "RunStatus=" + ((int)RunStatus.AllRun).ToString() + " AND " + GetDateFilterExpression() + (" AND RunMode= " + ((int)RunMode.Single).ToString() + " AND (RunOutCome= " + ((int)RunOutCome.Fail).ToString() + " OR RunOutCome= " + ((int)RunOutCome.Warning).ToString() + " OR RunOutCome= " + ((int)RunOutCome.MajorWarning).ToString() + " OR RunOutCome= " + ((int)RunOutCome.Error).ToString() + ")");
                    ReportOutputData.Add(RunStatus.Failed, dt.DefaultView.ToTable());
                }
                else
                {
                    dt.DefaultView.RowFilter = "RunStatus=" + ((int)RunStatus.AllRun).ToString() + " AND RunMode= " + ((int)RunMode.Single).ToString();
                    ReportOutputData.Add(RunStatus.Completed, dt.DefaultView.ToTable());

                    dt.DefaultView.RowFilter = "RunStatus=" + ((int)RunStatus.AllRun).ToString() + " AND RunMode= " + ((int)RunMode.Single).ToString() + " AND (RunOutCome= " + ((int)RunOutCome.Fail).ToString() + " OR RunOutCome= " + ((int)RunOutCome.Warning).ToString() + " OR RunOutCome= " + ((int)RunOutCome.MajorWarning).ToString() + " OR RunOutCome= " + ((int)RunOutCome.Error).ToString() + ")";
                    ReportOutputData.Add(RunStatus.Failed, dt.DefaultView.ToTable());
                }
                dt.Dispose();
                return true;
            }
            catch (Exception)
            {
                _myError = ErrCode.SystemException;
                return false;
            }


        }
        /// <summary>
        /// Strips the application path plus a trailing backslash wherever it occurs,
        /// case-sensitively. With TA_ApplicaitonPath C:\App, the path C:\App\Tests\a.tamx becomes
        /// Tests\a.tamx, which is the form compared against FileLocation.
        /// </summary>
        protected string GetRelativePath(string FilePath)
        {
            if (string.IsNullOrEmpty(FilePath) == false)
            {
                return FilePath.Replace(TA_ApplicaitonPath + @"\", "");
            }
            else
            {
                return string.Empty;
            }


        }
        /// <summary>
        /// Gives a clause that FillTheDataSource inserts between AND operators. If building it
        /// throws, for example because AddDays overflows on the last representable day, the method
        /// returns an empty string.
        /// </summary>
        protected string GetDateFilterExpression()
        {
            try
            {
                string exp = string.Empty;

                // Whole days: from the start date's midnight up to, not including, the midnight after the end date
                string date1 = ReportStartDate.Date.ToString("yyyy-MM-dd");
                string date2 = ReportEndDate.Date.AddDays(1).ToString("yyyy-MM-dd");
                // DataColumn expressions take date literals between # signs. The fixed yyyy-MM-dd
                // pattern keeps the literal the same whatever the current culture is. A range from
                // the 1st to the 5th of a month yields at or after the 1st and strictly before the
                // 6th.
                exp = "  (RunStartTime >= #" + date1 + "# AND  RunStartTime < #" + date2 + "#)";
                return exp;
            }
            catch
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Each subclass supplies the report generation itself, returning false to signal failure
        /// in the same way as the fill helpers above.
        /// </summary>
        public abstract bool Generate();
        public abstract void Dispose();

    }
}
