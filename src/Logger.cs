using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace _4ELogger
{
    /// <summary>
    /// Queue based application logger which provides a static 
    /// means for threads and processes to log messages in a 
    /// common location
    /// </summary>
    public class Logger
    {
        #region Fields

        private static StreamWriter sw;
        private static Queue<string[]> logQueue = new Queue<string[]>();
        public static string logLock = "";
        public static String Application;
        public static String Software;

        #endregion

        #region Methods

        ///<summary>Writes to a log file from a queue of strings once lock is available.</summary>	
        public static void LogLoop()
        {
            try
            {
                // The same lock guards Enqueue in Log, so Dequeue never runs while another thread
                // adds to the queue.
                lock (logLock)
                {
                    // The date in the name starts a new file each day; Software and Application
                    // come with the queued line, so a line whose file can't be written drops alone.
                    var entry = logQueue.Dequeue();
                    var filePath = "c:\\tempFiles\\" + entry[2] + "\\" + entry[1] + "_" + DateTime.Now.ToString("yyyyMMMdd") + ".log";
                    if (!Directory.Exists("c:\\tempFiles\\" + entry[2]))
                        Directory.CreateDirectory("c:\\tempFiles\\" + entry[2]);
                    sw = new StreamWriter(filePath, true) {AutoFlush = true};
                    sw.WriteLine(entry[0]);
                    sw.Close();
                }
            }
            catch
            {
                // ignored
            }
        }

        ///<summary>Takes a string and prefixes time, then enqueues it for logging from thread safe logger and dequeues message to the log file</summary>	
        public static void Log(string contents, string application, string software)
        {
            try
            {
                Application = application;
                Software = software;
                contents = DateTime.Now.ToString("MM-dd-yy - HH:mm:ss ffff") + " - " + contents;
                lock (logLock)
                {
                    logQueue.Enqueue(new[] {contents, application, software});
                }
                // Each call starts its own background thread that writes one queued line, so lines
                // reach the file in the order threads win the lock, not always in call order, and
                // a process exit can drop pending lines.
                var logThread = new Thread(LogLoop) { IsBackground = true };
                logThread.Start();
            }
            catch
            {
                // ignored
            }
        }

        #endregion
    }
}
