using System;
using System.Diagnostics;
using System.IO;

namespace IXVEVO.SCCM.Asset.Log
{
    /// <summary>
    /// Appends debug lines and errors, with their time, to the log file in the user's temp folder.
    /// </summary>
    public static class Logger
    {
        private static readonly object _Lock = new object();

        public static readonly string LogFilePath = Path.Combine(Path.GetTempPath(), "IXVEVO.SCCM.log");

        public static void D(string format, params object[] args)
        {
            Write("D", string.Format(format, args));
        }

        public static void E(Exception ex)
        {
            Write("E", ex.ToString());
        }

        /// <summary>
        /// Writes the name of the method that calls this one.
        /// </summary>
        public static void WriteCurrentFunctionName()
        {
            var method = new StackFrame(1).GetMethod();
            Write("D", method.DeclaringType.FullName + "." + method.Name);
        }

        private static void Write(string level, string message)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, level, message);
            Trace.WriteLine(line);
            try
            {
                lock (_Lock)
                {
                    File.AppendAllText(LogFilePath, line + Environment.NewLine);
                }
            }
            catch (IOException)
            {
            }
        }
    }
}
