/*
 * Reads and writes report definition files through the ReportFile and Report object model,
 * converting between the TAReport objects the application uses and the stored log entry.
 * SaveReport either loads an existing file (Edit) or builds a new one. FillReportProperties then
 * writes the file-level properties, and FillReportDefinition writes the type, object option, date
 * option and timeline filters into the Report entry that replaces the file's first log. OpenReport
 * goes the other way: it loads the first log, picks a data source folder under ApplicationPath,
 * builds the matching TAReport subclass and has MapReportObject copy the stored options back.
 * Predefined date ranges are turned into concrete dates by GetDateRange and GetPeriodDates. The
 * reportFile and report fields are working state set by the public methods and read by the private
 * helpers, and errors reach callers only through MyError and a false or null return.
 */
using System;
using System.IO;
using Automation.Core.CommonFiles.Report;
using System.Collections.Generic;
using System.Globalization;

namespace TAReports
{
    /// <summary>
    /// TAReport Manager which provides user an option to open an existing report file or 
    /// saves a new report as per user requirement.
    /// </summary>
    public class ReportManager
    {
        #region [CONSTRUCTOR]


        /// <summary>
        /// Only stores the path and clears the error; no file is opened until SaveReport or
        /// OpenReport runs. ApplicationPath must be set separately before either call, because data
        /// source folders and relative object paths are built from it.
        /// </summary>
        public ReportManager(string FilePath)
        {
            this.FilePath = FilePath;
            // MyError is only overwritten by later failures and is not cleared by a successful
            // call, so it is meaningful only after a false or null return.
            myError = null;

        }
        #endregion

        #region [IDISPOSABLE]

        /// <summary>
        /// Disposes All objects of current report manager
        /// </summary>
        public void Dispose()
        {
            // Resets fields to null, false or zero without closing anything; SaveReport and
            // OpenReport already close the file in their finally blocks. Created, LastModified,
            // LastRunTime, RunMode and OpenReportType keep their values.
            fileVersion = null;
            productName= null;
            productType= null;
            productVersion= null;
            productBuild= null;
            reportStatus= null;
            filePath= null;
            applicationPath= null;
            dataSourceFilePath= null;
            showOnDashboard = false;
            reportFile= null;
            report= null;
            description= null;
            email= null;
            fileSize = 0;
            myError = null;
                   
        }

        #endregion

        #region [PROPERTIES]

        /// <summary>
        /// Gets or sets the property for Error message
        /// </summary>
        public string MyError
        {
            // Holds either the SystemException error code name followed by an exception message,
            // the bare code name for a custom date parse failure, or the report-path-not-found
            // constant set by OpenReport.
            get { return myError; }
            set { myError = value; }
        }

        /// <summary>
        /// Gets or sets the property for Automation Applocation path
        /// </summary>
        public string ApplicationPath
        {
            // Used as a path prefix in several places. OpenReport appends a Setup subfolder to it,
            // GetRelativePath strips it plus a backslash from saved object paths, and
            // GetAbsolutePaths prepends it plus a backslash on load. Each of these adds its own
            // separator, so the code expects the value without a trailing backslash.
            get { return applicationPath; }
            set { applicationPath = value; }
        }

        /// <summary>
        /// Returns Boolean value to specify whether to include specific report on report dashboard or not.
        /// </summary>
        public Boolean ShowOnDashboard
        {
            // Written on every save to the file's OnReportDashBoard property as the Boolean text
            // True or False; OpenReport does not read it back.
            get { return showOnDashboard; }
            set { showOnDashboard = value; }
        }

        /// <summary>
        /// Gets or sets the property for Report Path
        /// </summary>
        public string FilePath
        {
            // Serves both as the definition file to load or save and as the ReportFilePath copied
            // into an opened TAReport.
            get { return filePath; }
            set { filePath = value; }
        }

        /// <summary>
        /// Gets or sets the property for creation time of Report 
        /// </summary>
        public DateTime Created
        {
            // The save path does not use this value; FillReportProperties stamps a new file's
            // Created property from DateTime.Now instead.
            get { return created; }
            set { created = value; }
        }

        /// <summary>
        /// Gets or sets the property for Report last modified time
        /// </summary>
        public DateTime LastModified
        {
            // Saved as unpadded month/day/year text built from its parts, for example month 3 and
            // day 7 give 3/7/ followed by the year.
            get { return lastModified; }
            set { lastModified = value; }
        }

        /// <summary>
        /// Gets or sets the property for Report last run time
        /// </summary>
        public DateTime LastRunTime
        {
            // OpenReport in run mode stamps the file's LastRunTime from DateTime.Now rather than
            // from this property.
            get { return lastRunTime; }
            set { lastRunTime = value; }
        }

        /// <summary>
        /// Gets or sets the property for property file version
        /// </summary>
        public string FileVersion
        {
            get { return fileVersion; }
            set { fileVersion = value; }

        }

        /// <summary>
        /// Gets or sets the property for Product Name
        /// </summary>
        public string ProductName
        {
            get { return productName; }
            set { productName = value; }

        }

        /// <summary>
        /// Gets or sets the property for Product Type
        /// </summary>
        public string ProductType
        {
            get { return productType; }
            set { productType = value; }

        }

        /// <summary>
        /// Gets or sets the property for Product Version
        /// </summary>
        public string ProductVersion
        {
            get { return productVersion; }
            set { productVersion = value; }

        }

        /// <summary>
        /// Gets or sets the property for Product Build
        /// </summary>
        public string ProductBuild
        {
            get { return productBuild; }
            set { productBuild = value; }

        }

        /// <summary>
        /// Gets or sets the property for Report Status
        /// </summary>
        public string ReportStatus
        {
            // Copied to the file's Status property on every save, new or edited.
            get { return reportStatus; }
            set { reportStatus = value; }

        }

        /// <summary>
        /// Gets or sets the property for Report Type
        /// </summary>
        public ReportType OpenReportType
        {
            // Set by MapReportObject to the converted type of the last opened report; it keeps its
            // previous value if opening fails before mapping.
            get { return openReportType; }
            set { openReportType = value; }

        }

        /// <summary>
        /// Gets or sets the property for Report data source file path
        /// </summary>
        public string DataSourceFilePath
        {
            // Overwritten by OpenReport with a Setup subfolder of ApplicationPath chosen by report
            // type, and then passed to the TAReport constructor.
            get { return dataSourceFilePath; }
            set { dataSourceFilePath = value; }

        }

        /// <summary>
        /// Gets or sets the property for report notification email
        /// </summary>
        public string Email
        {
            // OpenReport fills this from the loaded file. Saving a new file writes an empty Email
            // instead of this value, and saving an edit leaves the stored Email untouched.
            get { return email; }
            set { email = value; }

        }

        /// <summary>
        /// Gets or sets the property for Report description
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }

        }

        /// <summary>
        /// Gets or sets the property for report file size
        /// </summary>
        public Int32 FileSize
        {
            get { return fileSize; }
            set { fileSize = value; }

        }

        /// <summary>
        /// Gets or sets the property to decide whether to increment report runtime report propoerty.
        /// </summary>
        public Boolean RunMode
        {
            // When true, OpenReport writes the current time into the file's LastRunTime and saves
            // the file before closing it.
            get { return runMode; }
            set { runMode = value; }

        }
        #endregion

        #region [PUBLIC METHODS]

        /// <summary>
        /// Saves a new report as per the specified parameters
        /// </summary>
        public Boolean SaveReport(TAReport SavingReport, ReportType SavingReportType, Boolean Edit)
        {
            // Edit mode loads the file at FilePath and reuses its first log as the entry to
            // update, so properties not rewritten here (Created, Description, Email, FileSize, the
            // notification flag) keep their stored values. Otherwise a fresh ReportFile and Report
            // are built.
            try
            {
                if (Edit)
                {
                    reportFile = new ReportFile(this.FilePath);
                    // Expects at least one log that is a Report; an empty list or a different log
                    // type throws here, and the catch turns that into a false return.
                    report = (Report)reportFile.Logs[0];
                }
                else
                {
                    reportFile = new ReportFile();
                    // The new ReportFile gets its path before the Report is created against it.
                    reportFile.FilePath = this.FilePath;

                    report = new Report(reportFile);
                }

                // Both helpers write into the shared reportFile and report fields, which is why
                // those fields must be set in the branches above first. Properties are filled
                // before the definition.
                FillReportProperties(Edit);
                FillReportDefinition(SavingReport, SavingReportType);

                // In edit mode report is the same object as Logs[0], so this removes it and
                // appends it again. For a new file the Count check skips removal when the list is
                // empty.
                if (reportFile.Logs.Count > 0)
                {
                    reportFile.Logs.Remove(reportFile.Logs[0]);
                }
                reportFile.Logs.Add(report);

                // An edited file is saved back to the place it was loaded from; a new file is
                // saved explicitly to FilePath.
                if (Edit)
                { reportFile.Save(); }
                else
                { reportFile.Save(this.FilePath); }

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing first log or a bad cast, is reported through
                // MyError and a false return rather than thrown.
                MyError = ErrCode.SystemException.ToString() + ex.Message;
                return false;

            }
            finally
            {
                // Runs on both success and failure so the file opened above is released. The field
                // is not set to null here, so it still refers to the closed file afterwards.
                if (reportFile != null)
                {
                    reportFile.Close();
                }
            }
        }

        /// <summary>
        /// Opens an existing report and returns TAReport file
        /// </summary>
        public TAReport OpenReport()
        {
            try
            {

                // A missing file is reported through MyError with the path-not-found constant and
                // a null return, without loading anything.
                FileInfo FileInfo = new FileInfo(this.FilePath);
                if (FileInfo.Exists)
                {
                    reportFile = new ReportFile(this.FilePath);
                    // Only the first log is read; it must be a Report or the cast throws into the
                    // catch.
                    report = (Report)reportFile.Logs[0];
                    // The stored notification email is exposed through this manager's Email
                    // property, not on the returned TAReport.
                    Email = reportFile.Properties.Email;

                    TAReport objReport = null;
                    // ROI reports read from the TestReports setup folder and every other type from
                    // ReportDB. For example, an ApplicationPath of Root gives Root\Setup\ReportDB.
                    if (report.ReportType == Report.ReportTypes.ROI)
                    {
                        DataSourceFilePath = ApplicationPath + @"\Setup\TestReports";
                    }
                    else
                    {
                        DataSourceFilePath = ApplicationPath + @"\Setup\ReportDB";

                    }
                    // Picks the TAReport subclass matching the stored type, each built over the
                    // chosen data source folder. A type not listed leaves objReport null, which is
                    // returned without mapping.
                    switch (report.ReportType)
                    {
                        case Report.ReportTypes.TestRun:
                            objReport = new TATestReport(this.DataSourceFilePath);
                            break;
                        case Report.ReportTypes.WorkFlowRun:
                            objReport = new TAWorkFlowReport(this.DataSourceFilePath);
                            break;
                        case Report.ReportTypes.TestTimeline:
                            objReport = new TATestTimelineReport(this.DataSourceFilePath);
                            break;
                        case Report.ReportTypes.WorkFlowTimeline:
                            objReport = new TAWorkFlowTimelneReport(this.DataSourceFilePath);
                            break;
                        case Report.ReportTypes.ROI:
                            objReport = new TAROIReort(this.DataSourceFilePath);
                            break;
                        case Report.ReportTypes.RunSuite:
                            objReport = new TARunSuitReport(this.DataSourceFilePath);
                            break;
                    }

                    if (objReport != null)
                    {
                        // MapReportObject reads from the still-loaded report field, so it must run
                        // before report is cleared below.
                        MapReportObject(objReport);
                    }
                    if (RunMode)
                    {
                        // The time stamp uses the current culture's default DateTime text and is
                        // saved into the open file before it is closed.
                        reportFile.Properties.LastRunTime = String.Format("{0}", DateTime.Now);
                        reportFile.Save();
                    }


                    // Closing and clearing the fields here means the finally block finds
                    // reportFile null and does not close it a second time.
                    reportFile.Close();
                    reportFile = null;
                    report = null;
                    return objReport;
                }
                else
                {
                    MyError = Constants.REPORT_PATH_NOT_FOUND;
                    FileInfo = null;
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Failures while loading, casting or saving are recorded in MyError and yield
                // null. A failure inside MapReportObject is caught there instead, so the partly
                // filled object is still returned.
                MyError = ErrCode.SystemException.ToString() + ex.Message;
                return null;
            }
            finally
            {
                // Covers the exception path, where reportFile may still hold the opened file.
                if (reportFile != null)
                {
                    reportFile.Close();
                }
            }
        }
        #endregion

        #region [PRIVATE METHODS]

        /// <summary>
        /// Fills the report definition entry as per the specified parameters
        /// </summary>
        private Boolean FillReportDefinition(TAReport SavingReport, ReportType SavingReportType)
        {
            // Writes into the shared report field, which SaveReport must have set. An exception
            // here, such as a null SavingReport, gives false without setting MyError;
            // FillTimelineOptions records its own errors.
            Boolean blnReturnValue;
            try
            {
                report.ReportType = ToLogReportType(SavingReportType);
                // ROI reports store no object option, whatever the TAReport's reportOption holds.
                if (report.ReportType == Report.ReportTypes.ROI)
                {
                    report.OptionType = Report.OptionTypes.None;
                }
                else
                {
                    // The option is matched by enum member name, so reportOptionType and
                    // Report.OptionTypes must keep the same names for All, SpecificObject and
                    // SpecificFolder.
                    report.OptionType = ToLogOptionType(SavingReport.reportOption.ToString());
                }
                // The folder path is stored first. It is then replaced by the file list whenever
                // SpecificFilesPath is non-null, whatever the option is.
                report.OptionVal = (SavingReport.SpecificFolderPath);

                string strFilesPath = string.Empty;
                if (SavingReport.SpecificFilesPath != null)
                {
                    // Each path is made relative to ApplicationPath and followed by a pipe, and
                    // the trailing pipes are trimmed afterwards. For example, Root\a.t and
                    // Root\b.t with ApplicationPath Root give a.t|b.t, and an empty list gives an
                    // empty string.
                    foreach (string strFile in SavingReport.SpecificFilesPath)
                    {
                        strFilesPath = strFilesPath + GetRelativePath(strFile) + "|";
                    }
                    report.OptionVal = strFilesPath.TrimEnd(new char[] { '|' });
                }

                // DateRange.None marks a custom range. Its start and end dates are saved as
                // unpadded month/day/year text, which MapReportObject parses back with an M/d/yyyy
                // pattern. Any other range is stored by its enum name, with empty range dates.
                if (SavingReport.DateOptionText.ToString() == DateRange.None.ToString())
                {
                    report.DateOption = "Custom";
                    report.DateOptionText = string.Empty;
                    report.StartRangeDate = SavingReport.ReportStartDate.Month + @"/" + SavingReport.ReportStartDate.Day + @"/" + SavingReport.ReportStartDate.Year;
                    report.EndRangeDate = SavingReport.ReportEndDate.Month + @"/" + SavingReport.ReportEndDate.Day + @"/" + SavingReport.ReportEndDate.Year;

                }
                else
                {
                    report.DateOption = "Predefined";
                    report.DateOptionText = SavingReport.DateOptionText.ToString();
                    report.StartRangeDate = string.Empty;
                    report.EndRangeDate = string.Empty;

                }
                // Only the two timeline types carry status filters; for them FillTimelineOptions
                // casts SavingReport to the matching timeline class.
                if (SavingReportType == ReportType.TestTimeline || SavingReportType == ReportType.WorkFlowTimeline)
                {
                    FillTimelineOptions(SavingReport, SavingReportType);
                }
                blnReturnValue = true;
            }
            catch
            {
                blnReturnValue = false;
            }
            return blnReturnValue;
        }

        /// <summary>
        /// Decides and calls appropriate method to populate timeline report specific fields
        /// </summary>
        private Boolean FillTimelineOptions(TAReport SavingReport, ReportType SavingReportType)
        {
            // SavingReport must be the timeline subclass matching SavingReportType. A mismatch
            // throws InvalidCastException, which is recorded in MyError and returns false, and any
            // other type returns false without changes.
            try
            {
                if (SavingReportType == ReportType.TestTimeline)
                {
                    TATestTimelineReport objTATestTimelineReport = (TATestTimelineReport)SavingReport;
                    SetTimelineFilters(objTATestTimelineReport.FilterProperty);
                    return true;
                }
                else if (SavingReportType == ReportType.WorkFlowTimeline)
                {
                    TAWorkFlowTimelneReport objTAWorkFlowTimelineReport = (TAWorkFlowTimelneReport)SavingReport;
                    SetTimelineFilters(objTAWorkFlowTimelineReport.FilterProperty);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                MyError = ErrCode.SystemException.ToString() + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Fills appropriate report options in report log file
        /// </summary>
        private void SetTimelineFilters(List<int> PropertyList)
        {
            // All four flags are reset first, so a flag kept from an earlier definition in edit
            // mode is cleared when its status is no longer in the list.
            report.CreateEntriesIncluded = false;
            report.RunEntriesIncluded = false;
            report.ModifyEntriesIncluded = false;
            report.DeleteEntriesIncluded = false;

            // Entries are compared with the Status enum's integer values. Unknown values and
            // duplicates change nothing, and a null list throws into the caller's catch.
            foreach (int Property in PropertyList)
            {
                if (Property == (int)Status.Created)
                {
                    report.CreateEntriesIncluded = true;
                }
                else if (Property == (int)Status.Run)
                {
                    report.RunEntriesIncluded = true;
                }
                else if (Property == (int)Status.Modified)
                {
                    report.ModifyEntriesIncluded = true;
                }
                else if (Property == (int)Status.Deleted)
                {
                    report.DeleteEntriesIncluded = true;
                }
            }
        }

        /// <summary>
        /// Removes the application path from a file path within automation
        /// </summary>
        private string GetRelativePath(string strObject)
        {
            // Null or empty input gives an empty string. Otherwise every case-sensitive occurrence
            // of ApplicationPath followed by a backslash is removed, and a path that does not
            // contain it comes back unchanged.
            if (!string.IsNullOrEmpty(strObject))
            {
                return strObject.Replace(ApplicationPath + "\\", "");
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Fills basic properties of report in report definition file
        /// </summary>
        private void FillReportProperties(bool Edit)
        {
            // Exceptions here, such as a null Properties object, are recorded in MyError but not
            // rethrown, so SaveReport still goes on to fill the definition and save.
            try
            {
                // The modified date comes from this manager's LastModified property, not from the
                // clock, and is written as unpadded month/day/year.
                reportFile.Properties.LastModified = LastModified.Month + @"/" + LastModified.Day + @"/" + LastModified.Year;
                reportFile.Properties.Status = ReportStatus;
                // Only a new file gets a creation time stamp and empty description, email, size
                // and notification fields; edit mode keeps the stored values.
                if (!Edit)
                {
                    reportFile.Properties.Created = String.Format("{0}", DateTime.Now);
                    reportFile.Properties.Description = string.Empty;
                    reportFile.Properties.Email = string.Empty;
                    reportFile.Properties.FileSize = string.Empty;
                    reportFile.Properties.IsNotifyEmail = string.Empty;
                }
                // Schedule is cleared on every save, whether the file is new or edited.
                reportFile.Properties.Schedule = string.Empty;
                reportFile.Properties.OnReportDashBoard = ShowOnDashboard.ToString();
            }
            catch (Exception ex)
            {
                MyError = ErrCode.SystemException.ToString() + ex.Message;
            }
        }

        /// <summary>
        /// Converts a string to equivalent date range value
        /// </summary>
        private DateRange ToDateRange(string strValue)
        {
            try
            {
                // Compares the text with each DateRange member name exactly and case-sensitively.
                // Null, empty or unknown text maps to None, which MapReportObject treats as a
                // custom range.
                if (strValue == DateRange.Yesterday.ToString())
                {
                    return DateRange.Yesterday;
                }
                else if (strValue == DateRange.Today.ToString())
                {
                    return DateRange.Today;
                }
                else if (strValue == DateRange.ThisWeek.ToString())
                {
                    return DateRange.ThisWeek;
                }
                else if (strValue == DateRange.ThisMonth.ToString())
                {
                    return DateRange.ThisMonth;
                }
                else if (strValue == DateRange.LastWeek.ToString())
                {
                    return DateRange.LastWeek;
                }
                else if (strValue == DateRange.LastMonth.ToString())
                {
                    return DateRange.LastMonth;
                }
                else if (strValue == DateRange.Last7Days.ToString())
                {
                    return DateRange.Last7Days;
                }
                else if (strValue == DateRange.Last30Days.ToString())
                {
                    return DateRange.Last30Days;
                }
                else if (strValue == DateRange.AllTime.ToString())
                {
                    return DateRange.AllTime;
                }
                else if (strValue == DateRange.Last12Months.ToString())
                {
                    return DateRange.Last12Months;
                }
                else
                {
                    return DateRange.None;
                }
            }
            catch
            {
                return DateRange.None;
            }
        }

        /// <summary>
        /// Maps object values to view report object.
        /// </summary>
        private void MapReportObject(TAReport reportObject)
        {
            try
            {
                // Copies the stored options from the loaded report field into the new TAReport.
                // Any exception is recorded in MyError, and fields set before the failure stay
                // set.
                reportObject.ReportFilePath = this.FilePath;
                reportObject.TA_ApplicaitonPath = ApplicationPath;
                // A custom range was saved with empty option text, which maps back to None here.
                reportObject.DateOptionText = ToDateRange(report.DateOptionText);
                reportObject.reportOption = ToReportOption(report.OptionType.ToString());
                if (reportObject.reportOption == reportOptionType.SpecificObject)
                {

                    // Splits the stored pipe list and prefixes each entry with ApplicationPath and
                    // a backslash, so a.t|b.t becomes Root\a.t and Root\b.t. An empty stored value
                    // yields one entry equal to ApplicationPath plus a backslash.
                    reportObject.SpecificFilesPath = GetAbsolutePaths(report.OptionVal.Split(new char[] { '|' }));
                }
                else if (reportObject.reportOption == reportOptionType.SpecificFolder)
                {

                    reportObject.SpecificFolderPath = report.OptionVal;
                }

                reportObject.ReportType = ToReportType(report.ReportType);
                // The converted type is also kept in OpenReportType, so callers can see which type
                // was last opened.
                OpenReportType = reportObject.ReportType;
                // OpenReport has already built the matching timeline subclass, so these casts hold
                // for reports opened there; the stored flags are appended to the object's existing
                // FilterProperty list.
                if (reportObject.ReportType == ReportType.TestTimeline)
                {
                    TATestTimelineReport objTARport = (TATestTimelineReport)reportObject;
                    MapTimelineFilters(objTARport.FilterProperty);

                }
                else if (reportObject.ReportType == ReportType.WorkFlowTimeline)
                {
                    TAWorkFlowTimelneReport objTimeLineReport = (TAWorkFlowTimelneReport)reportObject;
                    MapTimelineFilters(objTimeLineReport.FilterProperty);
                }


                // Custom ranges are parsed from the stored text with a fresh DateTimeFormatInfo
                // whose short date pattern is M/d/yyyy and whose separator is a slash. A parse
                // failure records only the error code name and leaves the object's dates as they
                // were.
                if (reportObject.DateOptionText == DateRange.None)
                {
                    string datevalue = "M/d/yyyy";
                    DateTimeFormatInfo enCulture = new DateTimeFormatInfo();
                    enCulture.ShortDatePattern = datevalue;
                    try
                    {
                        reportObject.ReportStartDate = DateTime.Parse(report.StartRangeDate, enCulture);
                        reportObject.ReportEndDate = DateTime.Parse(report.EndRangeDate, enCulture);
                    }
                    catch
                    {
                        MyError = ErrCode.SystemException.ToString();
                    }
                }
                else
                {
                    // Predefined ranges are recomputed from the current clock on every open, so
                    // the same saved report covers different dates on different days.
                    DateTime dtStartDate;
                    DateTime dtEndDate;
                    GetDateRange(out dtStartDate, out dtEndDate, reportObject);
                    string formatValue = "M/d/yyyy";

                    DateTimeFormatInfo enCulture = new DateTimeFormatInfo();
                    enCulture.ShortDatePattern = formatValue;
                    string TextValue = string.Empty;
                    try
                    {
                        // The computed dates are rebuilt as month/day/year text and parsed back,
                        // which drops the time of day. For example, a Last7Days end of 15:30 today
                        // becomes midnight today.
                        TextValue = dtStartDate.Month + @"/" + dtStartDate.Day + @"/" + dtStartDate.Year;
                        reportObject.ReportStartDate = DateTime.Parse(TextValue, enCulture);
                        TextValue = dtEndDate.Month + @"/" + dtEndDate.Day + @"/" + dtEndDate.Year;
                        reportObject.ReportEndDate = DateTime.Parse(TextValue, enCulture);
                    }
                    catch
                    {
                        // If parsing fails, the same text is tried again with a fixed day-name and
                        // GMT pattern in the invariant culture. An exception there falls through
                        // to the outer catch and MyError.
                        reportObject.ReportStartDate = DateTime.ParseExact(TextValue, "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'", CultureInfo.InvariantCulture);
                        reportObject.ReportEndDate = DateTime.ParseExact(TextValue, "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'", CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception ex)
            {
                MyError = ErrCode.SystemException.ToString() + ex.Message;
            }
        }

        /// <summary>
        /// Gets the files path within automation.
        /// </summary>
        private string[] GetAbsolutePaths(string[] strValue)
        {
            // Rewrites the passed array in place and returns that same array.
            for (int i = 0; i < strValue.Length; i++)
            {
                strValue[i] = ApplicationPath + @"\" + strValue[i];
            }
            return strValue;
        }

        /// <summary>
        /// Gets start and end date for given date range.
        /// </summary>
        private void GetDateRange(out DateTime dtStartDate, out DateTime dtEndDate, TAReport openReports)
        {
            try
            {
                // Both outputs start at the current time, so None or any member not handled below
                // leaves start and end equal to now. Any exception sets both to the fixed 1970
                // midnight value.
                dtStartDate = DateTime.Now;
                dtEndDate = dtStartDate;
                switch (openReports.DateOptionText)
                {
                    case DateRange.Yesterday:
                        // Yesterday and Today each give a one-day range with start and end at the
                        // same midnight.
                        dtStartDate = DateTime.Today.AddDays(-1);
                        dtEndDate = dtStartDate;
                        break;
                    case DateRange.Today:
                        dtStartDate = DateTime.Now.Date;
                        dtEndDate = dtStartDate;
                        break;
                    case DateRange.Last7Days:
                        // Last7Days counts today as one of the seven days: the start is midnight
                        // six days back and the end is the current time. Last30Days works the same
                        // way with 29 days back.
                        dtStartDate = DateTime.Today.AddDays(-6);
                        dtEndDate = DateTime.Now;
                        break;
                    case DateRange.Last30Days:
                        dtStartDate = DateTime.Today.AddDays(-29);
                        dtEndDate = DateTime.Now;
                        break;
                    case DateRange.ThisWeek:
                        // The calendar periods are delegated to GetPeriodDates, with weeks
                        // starting on Sunday.
                        GetPeriodDates(DayOfWeek.Sunday, DateRange.ThisWeek, out dtStartDate, out dtEndDate);
                        break;
                    case DateRange.LastWeek:
                        GetPeriodDates(DayOfWeek.Sunday, DateRange.LastWeek, out dtStartDate, out dtEndDate);
                        break;
                    case DateRange.ThisMonth:
                        GetPeriodDates(DayOfWeek.Sunday, DateRange.ThisMonth, out dtStartDate, out dtEndDate);
                        break;
                    case DateRange.LastMonth:
                        GetPeriodDates(DayOfWeek.Sunday, DateRange.LastMonth, out dtStartDate, out dtEndDate);
                        break;
                    case DateRange.Last12Months:
                        GetPeriodDates(DayOfWeek.Sunday, DateRange.Last12Months, out dtStartDate, out dtEndDate);
                        break;
                    case DateRange.AllTime:
                        GetPeriodDates(DayOfWeek.Sunday, DateRange.AllTime, out dtStartDate, out dtEndDate);
                        break;
                }
            }
            catch
            {
                dtStartDate = DateTime.ParseExact("Thu, 01 Jan 1970 00:00:00 GMT", "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'", CultureInfo.InvariantCulture);
                dtEndDate = DateTime.ParseExact("Thu, 01 Jan 1970 00:00:00 GMT", "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Gets start and end date of the current,last week,month and year.
        /// </summary>
        private void GetPeriodDates(DayOfWeek starDayOfWeek, DateRange dtDateRange, out DateTime dtStartDate, out DateTime dtEndDate)
        {
            try
            {
                DateTime dtNow = DateTime.Now;
                dtStartDate = dtNow;
                dtEndDate = dtNow;

                DateTime cDate, nDate;
                Int32 DaysElapsed, OffSet;
                // OffSet is the number of days since the latest starDayOfWeek, wrapped into the
                // range 0 to 6. With Sunday as start on a Wednesday it is 3 minus 0, which is 3.
                // With Monday as start on a Sunday it is 0 minus 1, plus 7, which is 6.
                OffSet = Convert.ToInt16(dtNow.DayOfWeek - starDayOfWeek);
                if (OffSet < 0)
                {
                    OffSet += 7;
                }
                switch (dtDateRange)
                {
                    case DateRange.ThisWeek:
                        {
                            // ThisWeek starts at midnight OffSet days back. It ends at midnight 6
                            // minus today's DayOfWeek number days ahead, with Sunday as 0, so on a
                            // Wednesday the range runs from 3 days back to 3 days ahead.
                            dtStartDate = dtNow.AddDays((-1 * OffSet)).Date;
                            OffSet = Convert.ToInt16(6 - (short)dtNow.DayOfWeek);
                            dtEndDate = dtNow.AddDays(OffSet).Date;
                            break;
                        }
                    case DateRange.LastWeek:
                        {
                            // LastWeek ends the day before this week's start and starts seven days
                            // before it, both at midnight. On a Wednesday with Sunday as start,
                            // that runs from 10 days back to 4 days back.
                            dtEndDate = dtNow.AddDays((-1 * OffSet) - 1).Date;
                            OffSet += 7;
                            dtStartDate = dtNow.AddDays((-1 * OffSet)).Date;
                            break;
                        }
                    case DateRange.ThisMonth:
                        {
                            // ThisMonth runs from the first to the last day of the current month
                            // at midnight; in a 30-day month DaysElapsed is 29, so the end is the
                            // 30th.
                            cDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                            dtStartDate = cDate;
                            DaysElapsed = DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month) - 1;
                            nDate = cDate.AddDays(DaysElapsed);
                            dtEndDate = nDate;
                            break;
                        }
                    case DateRange.LastMonth:
                        {
                            // LastMonth takes its month and year from one month back, so in
                            // January it rolls back to December of the previous year. The end is
                            // the first of that month plus its length minus one day.
                            DateTime dtNow1 = DateTime.Now;
                            int nMonth = dtNow1.AddMonths(-1).Month;
                            int nYear = dtNow1.AddMonths(-1).Year;
                            int nDaysInMonth = DateTime.DaysInMonth(nYear, nMonth);
                            cDate = new DateTime(nYear, nMonth, 1);
                            dtStartDate = cDate;
                            nDate = cDate.AddDays(nDaysInMonth - 1);
                            dtEndDate = nDate;
                            break;
                        }
                    case DateRange.Last12Months:
                        {
                            // Last12Months starts exactly one year before now, time included, and
                            // ends at the current time rather than at midnight.
                            dtStartDate = DateTime.Now.AddYears(-1);
                            dtEndDate = DateTime.Now;
                            break;
                        }
                    case DateRange.AllTime:
                        {
                            // AllTime starts from the fixed 1970 midnight value parsed in the
                            // invariant culture and ends now.
                            dtStartDate = DateTime.ParseExact("Thu, 01 Jan 1970 00:00:00 GMT", "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'", CultureInfo.InvariantCulture);
                            dtEndDate = DateTime.Now;
                            break;
                        }
                }
            }
            catch
            {
                // Any exception sets both outputs to the same fixed 1970 value.
                dtStartDate = DateTime.ParseExact("Thu, 01 Jan 1970 00:00:00 GMT", "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'", CultureInfo.InvariantCulture);
                dtEndDate = DateTime.ParseExact("Thu, 01 Jan 1970 00:00:00 GMT", "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Maps all selected filters of timeline reports
        /// </summary>
        private void MapTimelineFilters(List<int> PropertyList)
        {
            try
            {
                // Appends a Status value for each flag set on the loaded report, in the order
                // created, run, modified, deleted. The list is not cleared first, and a null list
                // throws, which is recorded in MyError.
                if (report != null)
                {
                    if (report.CreateEntriesIncluded == true)
                    {
                        PropertyList.Add((int)Status.Created);
                    }
                    if (report.RunEntriesIncluded == true)
                    {
                        PropertyList.Add((int)Status.Run);
                    }
                    if (report.ModifyEntriesIncluded == true)
                    {
                        PropertyList.Add((int)Status.Modified);
                    }
                    if (report.DeleteEntriesIncluded == true)
                    {
                        PropertyList.Add((int)Status.Deleted);
                    }
                }
            }
            catch (Exception ex)
            {
                MyError = ErrCode.SystemException.ToString() + ex.Message;
            }
        }

        /// <summary>
        /// Gets report option value from name
        /// </summary>
        private reportOptionType ToReportOption(string strValue)
        {
            // Matches the stored option by member name. Any other value, including None, maps to
            // reportOptionType.None.
            if (strValue == Report.OptionTypes.All.ToString())
            {
                return reportOptionType.All;
            }
            else if (strValue == Report.OptionTypes.SpecificObject.ToString())
            {
                return reportOptionType.SpecificObject;
            }
            else if (strValue == Report.OptionTypes.SpecificFolder.ToString())
            {
                return reportOptionType.SpecificFolder;
            }
            else
            {
                return reportOptionType.None;
            }
        }

        /// <summary>
        /// Converts report log type value to report type value
        /// </summary>
        private ReportType ToReportType(Report.ReportTypes strValue)
        {
            // The stored RunSuite type maps to RunSuiteStatus. An unlisted value gives
            // ReportType.None, for which MapReportObject does no timeline mapping.
            if (strValue == Report.ReportTypes.TestRun)
            {
                return ReportType.TestRun;
            }
            else if (strValue == Report.ReportTypes.WorkFlowRun)
            {
                return ReportType.WorkFlowRun;
            }
            else if (strValue == Report.ReportTypes.TestTimeline)
            {
                return ReportType.TestTimeline;
            }
            else if (strValue == Report.ReportTypes.WorkFlowTimeline)
            {
                return ReportType.WorkFlowTimeline;
            }
            else if (strValue == Report.ReportTypes.ROI)
            {
                return ReportType.ROI;
            }
            else if (strValue == Report.ReportTypes.RunSuite)
            {
                return ReportType.RunSuiteStatus;
            }
            else
            {
                return ReportType.None;
            }
        }

        /// <summary>
        /// Converts report type value to report log type value
        /// </summary>
        private Report.ReportTypes ToLogReportType(ReportType strValue)
        {
            // Unlisted values, including ReportType.None, are stored as TestRun, so a save only
            // ever writes one of the six listed types.
            if (strValue == ReportType.TestRun)
            {
                return Report.ReportTypes.TestRun;
            }
            else if (strValue == ReportType.WorkFlowRun)
            {
                return Report.ReportTypes.WorkFlowRun;
            }
            else if (strValue == ReportType.TestTimeline)
            {
                return Report.ReportTypes.TestTimeline;
            }
            else if (strValue == ReportType.WorkFlowTimeline)
            {
                return Report.ReportTypes.WorkFlowTimeline;
            }
            else if (strValue == ReportType.ROI)
            {
                return Report.ReportTypes.ROI;
            }
            else if (strValue == ReportType.RunSuiteStatus)
            {
                return Report.ReportTypes.RunSuite;
            }
            else
            {
                return Report.ReportTypes.TestRun;
            }
        }

        /// <summary>
        /// Converts string value to report option type value 
        /// </summary>
        private Report.OptionTypes ToLogOptionType(string strValue)
        {
            // Takes the reportOptionType member name as text and returns the stored option with
            // the same name; unmatched text gives None.
            if (strValue == reportOptionType.All.ToString())
            {
                return Report.OptionTypes.All;
            }
            else if (strValue == reportOptionType.SpecificObject.ToString())
            {
                return Report.OptionTypes.SpecificObject;
            }
            else if (strValue == reportOptionType.SpecificFolder.ToString())
            {
                return Report.OptionTypes.SpecificFolder;
            }
            else
            {
                return Report.OptionTypes.None;
            }
        }
        #endregion

        #region [VARIABLES]

        /// <summary>
        /// Stored the value for property FileVersion
        /// </summary>
        private string fileVersion;

        /// <summary>
        /// Stored the value for property ProductName
        /// </summary>
        private string productName;

        /// <summary>
        /// Stored the value for property ProductType
        /// </summary>
        private string productType;

        /// <summary>
        /// Stored the value for property ProductVersion
        /// </summary>
        private string productVersion;

        /// <summary>
        /// Stored the value for property ProductBuild
        /// </summary>
        private string productBuild;

        /// <summary>
        /// Stored the value for property ReportStatus
        /// </summary>
        private string reportStatus;

        /// <summary>
        /// Stored the value for property FilePath
        /// </summary>
        private string filePath;

        /// <summary>
        /// Stored the value for property ApplicationPath
        /// </summary>
        private string applicationPath;

        /// <summary>
        /// Stored the value for property DataSourceFilePath
        /// </summary>
        private string dataSourceFilePath;
        /// <summary>
        /// Stored the value for property ShowOnDashboard
        /// </summary>
        private Boolean showOnDashboard;
        /// <summary>
        /// Stored the value for property Description
        /// </summary>
        private string description;

        /// <summary>
        /// Stored the value for property Email
        /// </summary>
        private string email;
        /// <summary>
        /// Stored the value for property MyError
        /// </summary>
        private string myError;
        /// <summary>
        /// Stored the value for property FileSize
        /// </summary>
        private Int32 fileSize;
        /// <summary>
        /// Stored the value for property Created
        /// </summary>
        private DateTime created;
        /// <summary>
        /// Stored the value for property LastModified
        /// </summary>
        private DateTime lastModified;
        /// <summary>
        /// Stored the value for property LastRunTime
        /// </summary>
        private DateTime lastRunTime;
        /// <summary>
        /// Stored the value for property RunMode
        /// </summary>
        private Boolean runMode;

        /// <summary>
        /// Stored the value for reportfile object of Automation.Core.CommonFiles.Report Object model
        /// </summary>
        private ReportFile reportFile;

        /// <summary>
        /// Stored the value for report object of Automation.Core.CommonFiles.Report Object model
        /// </summary>
        private Report report;

        /// <summary>
        /// Stored the value for property OpenReportType
        /// </summary>
        private ReportType openReportType;
        #endregion
    }
}
