/*
 * Runs an executable or script file as a child process and waits for it, either with no limit or
 * for up to a given number of milliseconds, after which the process is killed. Both methods return
 * false when the file is missing, the wait times out or an exception occurs, and true only when
 * the process exited in time.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Common.Helper
{
    /// <summary>
    /// Class ProcessHelper.
    /// </summary>
    public static class ProcessHelper
    {
        /// <summary>
        /// Executes the batch.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="workDir">The work dir.</param>
        /// <param name="waitTime">The wait time.</param>
        /// <returns><c>true</c> if the process ran to its end.</returns>
        public static bool ExecuteBatch(string file, string workDir = "", int waitTime = 0)
        {
            try
            {
                if (!File.Exists(file)) return false;

                var proc = new ProcessStartInfo();

                proc.UseShellExecute = false;

                proc.FileName = file;

                // An empty workDir defaults to the folder holding the file, so relative paths used
                // by the process resolve there.
                if (string.IsNullOrEmpty(workDir))
                {
                    var fileInfo = new FileInfo(file);
                    workDir = fileInfo.DirectoryName;
                }

                proc.WorkingDirectory = workDir;

                proc.Verb = "runas";

                using (var pr = Process.Start(proc))
                {
                    // A positive waitTime is a limit in milliseconds: if the process is still
                    // running then, it is killed and false is returned; zero or negative waits
                    // with no limit.
                    if (waitTime > 0)
                    {
                        if (!pr.WaitForExit(waitTime))
                        {
                            pr.Kill();
                            return false;
                        }
                    }
                    else
                    {
                        pr.WaitForExit();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Executes the batch with parameters.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="param">The param.</param>
        /// <param name="workDir">The work dir.</param>
        /// <param name="waitTime">The wait time.</param>
        /// <returns><c>true</c> if the process ran to its end.</returns>
        public static bool ExecuteBatchWithParams(string file, string param, string workDir = "", int waitTime = 0)
        {
            try
            {
                if (!File.Exists(file)) return false;

                var proc = new ProcessStartInfo();

                // Unlike ExecuteBatch, this starts through the shell, so file can be any file the
                // shell can open, and param is passed as its argument string.
                proc.UseShellExecute = true;

                proc.FileName = file;

                if (string.IsNullOrEmpty(workDir))
                {
                    var fileInfo = new FileInfo(file);
                    workDir = fileInfo.DirectoryName;
                }

                proc.WorkingDirectory = workDir;

                proc.Verb = "runas";

                proc.Arguments = param;

                using (var pr = Process.Start(proc))
                {
                    pr.ErrorDataReceived += ExeProcess_ErrorDataReceived;
                    if (waitTime > 0)
                    {
                        if (!pr.WaitForExit(waitTime))
                        {
                            pr.Kill();
                            return false;
                        }
                    }
                    else
                    {
                        pr.WaitForExit();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Logs each error line the process reports, prefixed with "Process Error: ".
        /// </summary>
        private static void ExeProcess_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            Logger.Error("Process Error: " + e.Data);
        }
    }
}
