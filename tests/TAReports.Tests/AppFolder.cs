using System;
using System.Data;
using System.IO;
using System.Linq;
using TAReports;
using Xunit;

namespace TAReports.Tests
{
    /// <summary>
    /// An application folder in the temp folder, with a run log written to Setup with its schema.
    /// </summary>
    internal sealed class AppFolder : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "ta" + Guid.NewGuid().ToString("N"));
        public readonly DataTable Log = new DataTable("RunLog");

        public AppFolder()
        {
            Directory.CreateDirectory(Path.Combine(Root, "Setup"));
            foreach (string name in new[] { "FileLocation", "FileExtension", "FileName" })
                Log.Columns.Add(name);
            foreach (string name in new[] { "RunMode", "RunStatus", "RunOutCome" })
                Log.Columns.Add(name, typeof(int));
            Log.Columns.Add("RunStartTime", typeof(DateTime));
            foreach (string name in new[] { "Event", "PROPERTYNAME", "PROPERTYSTATUS", "TAPropertyYear", "TAPropertyMonth", "TAPropertyDay" })
                Log.Columns.Add(name, typeof(int));
        }

        public string ReportPath
        {
            get { return Path.Combine(Root, "report.xml"); }
        }

        public string LogPath
        {
            get { return Path.Combine(Root, "Setup", "ReportDB"); }
        }

        /// <summary>A run of the file at location (relative to Root, as the run log keeps it).</summary>
        public void Run(string location, DateTime start, RunOutCome outcome, int runMode = 1)
        {
            Log.Rows.Add(location, Path.GetExtension(location), null, runMode, (int)RunStatus.AllRun, (int)outcome, start);
        }

        /// <summary>A timeline entry of the file fileName.</summary>
        public void Entry(string fileName, Status kind, RunStatus status, DateTime date)
        {
            Log.Rows.Add(null, null, fileName, null, null, null, null, (int)kind, (int)kind, (int)status, date.Year, date.Month, date.Day);
        }

        public void SaveLog(string name = "ReportDB")
        {
            DataSet data = new DataSet("ReportDB");
            data.Tables.Add(Log.Copy());
            data.WriteXml(Path.Combine(Root, "Setup", name), XmlWriteMode.WriteSchema);
        }

        /// <summary>Creates the file and gives its path as the program writes it: Root\parts.</summary>
        public string File(params string[] parts)
        {
            string path = Path.Combine(Root, Path.Combine(parts));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            System.IO.File.WriteAllText(path, "");
            return Root + @"\" + string.Join(@"\", parts);
        }

        public TAReport SaveAndOpen(TAReport report, ReportType type)
        {
            Assert.True(new ReportManager(ReportPath) { ApplicationPath = Root }.SaveReport(report, type, false));
            TAReport opened = new ReportManager(ReportPath) { ApplicationPath = Root }.OpenReport();
            Assert.NotNull(opened);
            return opened;
        }

        /// <summary>The row count of each output table, as "AllRun:3 Completed:2 Failed:1".</summary>
        public static string Counts(TAReport report)
        {
            return string.Join(" ", report.ReportOutputData.OrderBy(output => output.Key).Select(output => output.Key + ":" + output.Value.Rows.Count));
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }
}
