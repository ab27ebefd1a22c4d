/*
 * Saves a test run report definition covering everything over all time to an XML file in the temp
 * folder, then reopens it through a fresh manager, generates it and prints the row count for each
 * run status. The exit code is 2 for bad usage, 1 when saving, opening or generating fails, and 0
 * on success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using TAReports;

namespace ReportExample
{
    /// <summary>
    /// Saves a test run report definition for an application folder (one that holds Setup\ReportDB),
    /// opens it again, generates it and prints the row count of each output table.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: ReportExample.exe APPLICATION_FOLDER");
                return 2;
            }
            // Trailing slashes and backslashes are trimmed, so "C:\App\" and "C:\App" give the
            // same application path.
            string applicationPath = Path.GetFullPath(args[0]).TrimEnd('/', '\\');
            string definitionPath = Path.Combine(Path.GetTempPath(), "ReportExample.xml");

            TATestReport saving = new TATestReport(null) { reportOption = reportOptionType.All, DateOptionText = DateRange.AllTime };
            ReportManager manager = new ReportManager(definitionPath) { ApplicationPath = applicationPath };
            if (!manager.SaveReport(saving, ReportType.TestRun, false))
            {
                Console.Error.WriteLine("Could not save the report: " + manager.MyError);
                return 1;
            }
            Console.WriteLine("Saved the report definition to " + definitionPath);

            // A new manager with RunMode set opens the saved definition, so the report is
            // generated from what was written to disk, not from the object saved above.
            manager = new ReportManager(definitionPath) { ApplicationPath = applicationPath, RunMode = true };
            TAReport report = manager.OpenReport();
            if (report == null)
            {
                Console.Error.WriteLine("Could not open the report: " + manager.MyError);
                return 1;
            }
            Console.WriteLine("Opened a " + report.ReportType + " report over " + report.DateOptionText + ", data source " + manager.DataSourceFilePath);

            // A false result from Generate is reported as finding no runs.
            if (!report.Generate())
            {
                Console.Error.WriteLine("The report found no runs.");
                return 1;
            }
            foreach (KeyValuePair<RunStatus, DataTable> output in report.ReportOutputData)
            {
                Console.WriteLine(output.Key + ": " + output.Value.Rows.Count + " rows");
            }
            report.Dispose();
            return 0;
        }
    }
}
