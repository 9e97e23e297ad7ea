using System;
using AdvertisingProfitControlData.Model;

namespace AdvertsingProfitControl
{
    /// <summary>
    /// class for log message
    /// </summary>
    public class Log
    {
        /// <summary>
        /// message date
        /// </summary>
        public DateTime Date { get; set; }
        /// <summary>
        /// message source
        /// </summary>
        public string Source { get; set; }
        /// <summary>
        /// message
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// message level
        /// </summary>
        public Level Level { get; set; }
    }
}
