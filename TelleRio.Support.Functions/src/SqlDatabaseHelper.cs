/*
 * Backs up SQL Server databases by writing a T-SQL script and a batch file into the application's
 * base directory, then running the batch either immediately or from a Windows scheduled task. Both
 * entry points first ensure the backup folder exists, generate the .sql and .bat files, and try to
 * start the MSSQLSERVER service, in that order, so the batch has its inputs and a running server.
 * The task helpers query, disable or read the interval of a task by name through the Task
 * Scheduler library.
 */
#region Using Directives

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using Microsoft.Win32.TaskScheduler;

#endregion

namespace TelleRio.Support.Functions
{
    public static class SqlDatabaseHelper
    {
        /// <summary>
        /// Regenerates backup.sql and backup_database.bat on each call, runs the batch
        /// synchronously, and returns its standard output. That output ends with "OK!" or "ERROR=n"
        /// depending on the sqlcmd exit code.
        /// </summary>
        public static string BackupDatabase(string backupDir, string extBatScript, params string[] databaseNames)
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string sqlFilePath = Path.Combine(baseDir, string.Format("backup.sql"));
            string batFilePath = Path.Combine(baseDir, string.Format("backup_database.bat"));
            if (!Directory.Exists(backupDir))
            {
                Directory.CreateDirectory(backupDir);
            }
            GenerateSqlFile(sqlFilePath, backupDir, databaseNames);
            GenrateBatFile(batFilePath, sqlFilePath, extBatScript);
            InsureMSSqlService();

            using (Process process = new Process())
            {
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.FileName = "backup_database.bat";
            process.StartInfo.WorkingDirectory = baseDir;
            // Standard error is read asynchronously and discarded. This keeps that pipe drained
            // while ReadToEnd blocks on standard output, so the batch cannot stall on a full error
            // pipe.
            process.ErrorDataReceived += (s, e) => { };
            process.Start();
            process.BeginErrorReadLine();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
            }
        }

        public static bool IsTaskEnabled(string taskName)
        {
            using (TaskService ts = new TaskService())
            {
                // A missing task returns false instead of throwing.
                return ts.GetTask(taskName) != null && ts.GetTask(taskName).Enabled;
            }
        }

        public static void DisableTask(string taskName)
        {
            using (TaskService ts = new TaskService())
            {
                // Expects the task to exist; a null result from GetTask makes this line throw.
                ts.GetTask(taskName).Enabled = false;
            }
        }

        /// <summary>
        /// Reads only the first trigger, and only when it is a RegistrationTrigger. For example, a
        /// 1.5-hour repetition interval gives 90. A missing task or another trigger type returns
        /// null.
        /// </summary>
        public static int? GetTaskIntervalMinutes(string taskName)
        {
            using (TaskService ts = new TaskService())
            {
                if (ts.GetTask(taskName) != null)
                {
                    RegistrationTrigger rt = ts.GetTask(taskName).Definition.Triggers[0] as RegistrationTrigger;

                    if (rt != null)
                    {
                        var timeSpan = rt.Repetition.Interval;
                        return Convert.ToInt32(timeSpan.TotalMinutes);
                    }
                }
                return null;
            }
        }
        
        /// <summary>
        /// Uses separate scheduled_backup file names so an immediate backup does not overwrite the
        /// scheduled task's files. The task runs the batch when registered and then repeats every
        /// intervalMinutes minutes.
        /// </summary>
        public static void ScheduledBackupDatabase(string taskName, string taskDesc, string backupDir, int intervalMinutes, string extBatScript, params string[] databaseNames)
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string sqlFilePath = Path.Combine(baseDir, string.Format("scheduled_backup.sql"));
            string batFilePath = Path.Combine(baseDir, string.Format("scheduled_backup_database.bat"));
            if (!Directory.Exists(backupDir))
            {
                Directory.CreateDirectory(backupDir);
            }
            GenerateSqlFile(sqlFilePath, backupDir, databaseNames);
            GenrateBatFile(batFilePath, sqlFilePath, extBatScript);
            InsureMSSqlService();

            using (TaskService ts = new TaskService())
            {
                var taskDef = ts.NewTask();
                taskDef.RegistrationInfo.Description = taskDesc;
                var trigger = new RegistrationTrigger();
                trigger.Repetition.Interval = TimeSpan.FromMinutes(intervalMinutes);
                taskDef.Triggers.Add(trigger);
                taskDef.Actions.Add(new ExecAction(batFilePath, null, null));
                ts.RootFolder.RegisterTaskDefinition(taskName, taskDef);
            }
        }

        /// <summary>
        /// Starts the default SQL Server instance's service if it is stopped and waits up to 30
        /// seconds for it to run. Every exception, including a missing service, insufficient rights
        /// or a timeout, is swallowed, so the backup still proceeds.
        /// </summary>
        private static void InsureMSSqlService()
        {
            try
            {
                ServiceController sc = new ServiceController("MSSQLSERVER");
                if(sc.Status.Equals(ServiceControllerStatus.Stopped))
                {
                    sc.Start();
                    sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// OpenOrCreate followed by SetLength(0) reuses the file but drops any older, longer
        /// content. The batch runs sqlcmd against the local default instance. On exit code 0 it
        /// runs extBatScript and echoes "OK!"; otherwise it echoes the error level.
        /// Encoding.Default writes in the system ANSI code page, which cmd reads.
        /// </summary>
        private static void GenrateBatFile(string batFilePath, string sqlFilePath, string extBatScript)
        {
            using (var fs = new FileStream(batFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                fs.Seek(0, SeekOrigin.Begin);
                fs.SetLength(0);
                using (var fsw = new StreamWriter(fs, Encoding.Default))
                {
                    fsw.WriteLine("@echo off");
                    fsw.WriteLine("sqlcmd -S . -i \"" + sqlFilePath + "\"");
                    fsw.WriteLine("if %ERRORLEVEL%==0 (");
                    if (!string.IsNullOrEmpty(extBatScript))
                    {
                        fsw.WriteLine(extBatScript);
                    }
                    fsw.WriteLine("echo OK!"); 
                    fsw.WriteLine(") else (");
                    fsw.WriteLine("echo ERROR=%ERRORLEVEL%");
                    fsw.WriteLine(") ");
                    fsw.Close();
                }
            }
        }

        private static void GenerateSqlFile(string sqlFilePath, string backupDir, string[] databaseNames)
        { 
            using (var fs = new FileStream(sqlFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                fs.Seek(0, SeekOrigin.Begin);
                fs.SetLength(0);
                using (var fsw = new StreamWriter(fs, Encoding.Default))
                {
                    fsw.WriteLine(string.Format("GO "));
                    fsw.WriteLine(string.Format("DECLARE @backupTime VARCHAR(20) "));
                    fsw.WriteLine(string.Format("DECLARE @sqlCommand NVARCHAR(MAX) "));
                    fsw.WriteLine(string.Format("SET @sqlCommand = '' "));
                    foreach (var dn in databaseNames.Distinct())
                    {
                        // The name is bracket-quoted with ']' doubled, then each quote is doubled
                        // for the surrounding string literal. For example, a]b becomes [a]]b].
                        var quotedName = ("[" + dn.Replace("]", "]]") + "]").Replace("'", "''");
                        // A backslash is added only if backupDir lacks one; for example, D:\bk and
                        // db give D:\bk\db.bak. Quotes are quadrupled because the path sits in a
                        // literal inside another literal: once unescaped when @sqlCommand is
                        // built, and once more when the BACKUP runs.
                        var diskPath = (backupDir + (backupDir.EndsWith("\\") ? string.Empty : "\\") + dn + ".bak").Replace("'", "''''");
                        // For example, this writes SET @sqlCommand = @sqlCommand + ' BACKUP
                        // DATABASE [db] TO DISK=''D:\bk\db.bak''', which appends BACKUP DATABASE
                        // [db] TO DISK='D:\bk\db.bak' to the command.
                        fsw.WriteLine("SET @sqlCommand = @sqlCommand + ' BACKUP DATABASE " + quotedName + " TO DISK=''" + diskPath + "''' ");
                    }
                    fsw.WriteLine("EXECUTE sp_executesql @sqlCommand ");
                    fsw.WriteLine("GO ");
                }
            }
        }
    }
}
