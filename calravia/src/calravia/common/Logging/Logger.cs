/*
 * Appends timestamped lines to one log file, filtered by a level that can change at any time;
 * nothing is written until SetLogFileParams (or the three-argument constructor) has named the
 * file, and never at levels of 0 or below.
 */
using System;
using System.IO;

namespace calravia.common.Logging
{
    /// <summary>
    /// Appends timestamped lines to &lt;folder&gt;\&lt;product name&gt;.log. Levels: 1 debug, 2 error, 3 warning,
    /// 4 information; level 2 writes exceptions only, 0 (the parameterless logger's, with no file) nothing.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Serializes appends from threads sharing this instance so their lines do not interleave.
        /// </summary>
        private readonly object _lock = new object();
        private string _file;
        private int _level;

        public Logger() { }

        public Logger(string folder, string productName, int level)
        {
            SetLogFileParams(productName, folder);
            _level = level;
        }

        public int GetLevel() { return _level; }

        public void SetLevel(int level) { _level = level; }

        public void SetLogFileParams(string productName, string folder)
        {
            Directory.CreateDirectory(folder);
            _file = Path.Combine(folder, productName + ".log");
        }

        public void Log(string message)
        {
            // Only level 2 filters here; levels 1, 3 and 4 all pass every message.
            if (_level != 2)
                Write(message);
        }

        public void Log(string tag, string format, params object[] args)
        {
            Log(tag + " " + string.Format(format, args));
        }

        public void LogException(string where, Exception e)
        {
            Write(where + " " + e);
        }

        private void Write(string line)
        {
            if (_file == null || _level <= 0)
                return;
            // AppendAllText creates the file on the first write and opens and closes it on each
            // call.
            lock (_lock)
                File.AppendAllText(_file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") + line + Environment.NewLine);
        }
    }
}
