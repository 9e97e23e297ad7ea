using System;
using System.Collections.Generic;
using System.Text;
using AdvertisingProfitControlData.Model;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace AdvertsingProfitControl
{
    /// <summary>
    /// class for logging
    /// </summary>
    class Logger
    {
        /// <summary>
        /// path to logger folder
        /// </summary>
        public static string LogFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\APC\\";

        /// <summary>
        /// write message to log file
        /// </summary>
        /// <param name="date">date and time of message</param>
        /// <param name="source">message source</param>
        /// <param name="message">message</param>
        /// <param name="level">message level</param>
        /// <returns>written message</returns>
        public static Log WriteLog(DateTime date, string source, string message, Level level)
        {
            Log log = new Log() {Date = date, Level = level, Message = message, Source = source};
            if (level == Level.Critical)
            {
                // The file name comes from the current clock, not from the entry's Date, so an
                // entry dated yesterday but written today lands in today's yy-MM-dd file. Append
                // mode creates the file if it is missing, but the folder must already exist.
                using (StreamWriter sw = new StreamWriter(LogFolderPath + DateTime.Now.ToString("yy-MM-dd") + ".log", true))
                {
                    sw.WriteLine(SerializeLog(log));
                }
            }
            else
            {
                using (StreamWriter sw = new StreamWriter(LogFolderPath + "information.log", true))
                {
                    sw.WriteLine(SerializeLog(log));
                }
            }
            return log;
        }

        /// <summary>
        /// method for serializing message
        /// </summary>
        /// <param name="log">message</param>
        /// <returns>serialized message</returns>
        private static string SerializeLog(Log log)
        {
            String serializedLog = null;
            using (StringWriter textWriter = new StringWriter())
            {
                using (
                   System.Xml.XmlTextWriter xmlWriter = new System.Xml.XmlTextWriter(textWriter) { Formatting = System.Xml.Formatting.Indented })
                {
                    // No XML declaration is written, so each entry is a bare Log element.
                    xmlWriter.WriteStartElement("Log");
                    // The sortable "s" format, such as 2026-12-15T09:30:00, is the one that
                    // ReadLogFile's XmlSerializer reads back.
                    xmlWriter.WriteElementString("Date", log.Date.ToString("s"));
                    xmlWriter.WriteElementString("Level", log.Level.ToString());
                    xmlWriter.WriteElementString("Source", log.Source);
                    xmlWriter.WriteElementString("Message", log.Message);
                    // Closing the XML writer ends the open Log element and flushes it; reading the
                    // text before this would give an incomplete fragment.
                    xmlWriter.Close();
                    serializedLog = textWriter.ToString();
                }
            }
            return serializedLog;
        }

        /// <summary>
        /// method for reading messages from log file
        /// </summary>
        /// <param name="logFilePath">log file path</param>
        /// <returns>old messages</returns>
        public List<Log> ReadLogFile(string logFilePath = null)
        {
            List<Log> oldLogs = new List<Log>();
            // Null selects the general file and yields an empty list when it does not exist; a
            // given path is opened without that check.
            if (logFilePath == null)
            {
                if (!File.Exists(LogFolderPath + "information.log"))
                {
                    return oldLogs;
                }
                logFilePath = LogFolderPath + "information.log";   
            }
            // The file holds one bare Log element per entry, as WriteLog appends them.
            XmlSerializer ser = new XmlSerializer(typeof(Log));
            using (FileStream fileStream = new System.IO.FileStream(logFilePath, System.IO.FileMode.Open))
            {
                System.IO.StreamReader reader = new System.IO.StreamReader(fileStream, Encoding.UTF8);
                // Document type declarations raise an error instead of being processed.
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, ConformanceLevel = ConformanceLevel.Fragment };
                XmlReader xmlReader = XmlReader.Create(reader, settings);
                while (xmlReader.IsStartElement("Log"))
                    oldLogs.Add((Log)ser.Deserialize(xmlReader));
            }
            return oldLogs;
        }
    }
}
