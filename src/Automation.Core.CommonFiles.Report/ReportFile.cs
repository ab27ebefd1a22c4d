using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Linq;

namespace Automation.Core.CommonFiles.Report
{
    /// <summary>
    /// Properties of a report file
    /// </summary>
    public class ReportProperties
    {
        public string Created;
        public string LastModified;
        public string LastRunTime;
        public string Status;
        public string Description;
        public string Email;
        public string FileSize;
        public string IsNotifyEmail;
        public string Schedule;
        public string OnReportDashBoard;
    }

    /// <summary>
    /// Report file: its properties and its report definitions, kept on disk as plain XML
    /// </summary>
    public class ReportFile
    {
        public string FilePath;
        public ReportProperties Properties = new ReportProperties();
        public List<object> Logs = new List<object>();

        /// <summary>
        /// Creates a new, empty report file
        /// </summary>
        public ReportFile()
        {
        }

        /// <summary>
        /// Opens the report file at the given path
        /// </summary>
        public ReportFile(string FilePath)
        {
            this.FilePath = FilePath;
            XElement root = XElement.Load(FilePath);
            ReadFields(root.Element("Properties"), Properties);
            foreach (XElement entry in root.Elements("Report"))
            {
                Report report = new Report(this);
                ReadFields(entry, report);
                Logs.Add(report);
            }
        }

        /// <summary>
        /// Saves the report file where it was opened or last saved
        /// </summary>
        public void Save()
        {
            Save(FilePath);
        }

        /// <summary>
        /// Saves the report file at the given path
        /// </summary>
        public void Save(string FilePath)
        {
            this.FilePath = FilePath;
            XElement root = new XElement("ReportFile", WriteFields("Properties", Properties));
            foreach (object entry in Logs)
            {
                root.Add(WriteFields("Report", entry));
            }
            root.Save(FilePath);
        }

        /// <summary>
        /// Releases the report definitions read from the file
        /// </summary>
        public void Close()
        {
            Logs.Clear();
        }

        private static XElement WriteFields(string Name, object Item)
        {
            XElement element = new XElement(Name);
            foreach (FieldInfo field in Item.GetType().GetFields())
            {
                object value = field.GetValue(Item);
                if (value != null)
                {
                    element.Add(new XElement(field.Name, value));
                }
            }
            return element;
        }

        private static void ReadFields(XElement Element, object Item)
        {
            foreach (FieldInfo field in Item.GetType().GetFields())
            {
                XElement value = Element.Element(field.Name);
                if (value != null)
                {
                    field.SetValue(Item, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, value.Value) : Convert.ChangeType(value.Value, field.FieldType));
                }
            }
        }
    }
}
