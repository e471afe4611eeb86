/*
 * Wraps external programs behind IExternalAPPHandler so callers can check whether a program is
 * present, launch it, reset it and redirect its document folder in one uniform way. Each handler
 * resolves an executable path, from a caller-supplied candidate list, a fixed static path or
 * MSOfficeVersionHelper, and launches it only when that file exists, without waiting for it to
 * exit. The four handlers that carry a _Option_DocPath also end their process by image name on
 * reset and write a new document folder into a registry value, handing back the earlier value.
 * Every handler reports zero commands and BasicInfoList.Empty.
 */
namespace TelleRio.Biz.Model.External.Application
{
    using System.Collections.Generic;
    using System.IO;
    using TelleRio.Infrastructure.DataType;
    using TelleRio.Support.Functions;

    /// <summary>
    /// 例子：HTML，影视，音频
    /// </summary>
    public class ExternalAPPHandler_Stb : IExternalAPPHandler
    {
        /// <summary>
        /// Candidate launch paths in priority order; FindValidStartFilePath picks the first one
        /// that exists on disk, so earlier entries win when several are present.
        /// </summary>
        public List<string> StartFilePaths { get; protected set; }

        /// <summary>
        /// The sequence is copied into a new list, so later changes to the caller's collection do
        /// not reach this handler; a null argument makes the List constructor throw
        /// ArgumentNullException.
        /// </summary>
        public ExternalAPPHandler_Stb(IEnumerable<string> startFilePaths)
        {
            this.StartFilePaths = new List<string>(startFilePaths);
        }


        /// <summary>
        /// Returns the first path for which File.Exists is true, or null when none exists or the
        /// list is empty; for example, with ["a.html", "b.html"] where only b.html exists, it
        /// returns "b.html".
        /// </summary>
        protected string FindValidStartFilePath()
        {
            foreach (string path in this.StartFilePaths)
            {
                if (File.Exists(path))
                {
                    return path;
                }
            }
            return null;
        }


        #region Implement of IExternalAPPHandler 接口实现

        /// <summary>
        /// Reset, init and final steps all do nothing for this handler, so callers can invoke them
        /// in any order without side effects.
        /// </summary>
        public void ResetAPPEnvironment()
        {
            // do nothing
        }
        public void InitAPPEnvironment()
        {
            // do nothing
        }
        public void FinalAPPEnvironment()
        {
            // do nothing
        }

        /// <summary>
        /// Launches the first existing candidate with an empty argument string and does not wait
        /// for it; when no candidate exists it returns silently, so callers that must know should
        /// ask ValidateAPPInstall first.
        /// </summary>
        public void StartAPP(string appCommandID = null)
        {
            string path = FindValidStartFilePath();
            if (path == null)
            {
                return;
            }
            ProcessHelper.ExecuteWithNotWait(path, "");
        }

        /// <summary>
        /// Uses the same lookup as StartAPP, so true means StartAPP had a file to launch at the
        /// moment of this check.
        /// </summary>
        public bool ValidateAPPInstall()
        {
            string path = FindValidStartFilePath();
            return path != null;
        }

        /// <summary>
        /// There is no document folder to redirect here: nothing is changed and null is reported as
        /// the previous path.
        /// </summary>
        public void ModifyAPPDocPath(string dirPath, out string dirPath_previous)
        {
            dirPath_previous = null;
        }

        /// <summary>
        /// Zero commands, consistent with the empty list from GetAPPCommandInfos.
        /// </summary>
        public int GetAPPCommandCount()
        {
            return 0;
        }

        public BasicInfoList GetAPPCommandInfos()
        {
            return BasicInfoList.Empty;
        }

        #endregion
    }

    /// <summary>
    /// Launches the single executable path held in _EXEPath; its reset, init and final steps do
    /// nothing, so an instance that is already running is left alone.
    /// </summary>
    public class ExternalAPPHandler_MSNotepad : IExternalAPPHandler
    {
        /// <summary>
        /// Public, static and not readonly, so it is shared by every instance and can be reassigned
        /// at runtime; StartAPP and ValidateAPPInstall read it at call time, so a new value takes
        /// effect on their next call.
        /// </summary>
        public static string _EXEPath = @"C:\Windows\System32\notepad.exe";

        public ExternalAPPHandler_MSNotepad()
        {
        }
        public void ResetAPPEnvironment()
        {
            // we should do nothing with notepad!
        }
        public void InitAPPEnvironment()
        {
        }
        public void FinalAPPEnvironment()
        {
        }
        public void StartAPP(string appCommandID = null)
        {
            string start_file_path = _EXEPath;
            // A null, empty or missing path ends the call silently instead of throwing.
            if (string.IsNullOrEmpty(start_file_path) || !File.Exists(start_file_path))
            {
                return;
            }
            ProcessHelper.ExecuteWithNotWait(start_file_path, "");
        }
        public bool ValidateAPPInstall()
        {
            string start_file_path = _EXEPath;
            return !string.IsNullOrEmpty(start_file_path) && File.Exists(start_file_path);

        }
        public void ModifyAPPDocPath(string dirPath, out string dirPath_previous)
        {
            dirPath_previous = null;
        }


        public int GetAPPCommandCount()
        {
            return 0;
        }

        public BasicInfoList GetAPPCommandInfos()
        {
            return BasicInfoList.Empty;
        }

    }

    /// <summary>
    /// Finds the executable through MSOfficeVersionHelper for the MSWord type and the MSOffice_2010
    /// version, ends its process on reset, and redirects its document folder through the registry
    /// value in _Option_DocPath.
    /// </summary>
    public class ExternalAPPHandler_MSOfficeWord2010 : IExternalAPPHandler
    {
        public ExternalAPPHandler_MSOfficeWord2010()
        {
        }


        #region Implement of IExternalAPPHandler 接口实现

        /// <summary>
        /// Describes where the document folder is kept in the registry: a key path, a value name
        /// and a default folder path.
        /// </summary>
        public static readonly ExternalAPPFamily.DocPathOption _Option_DocPath = new ExternalAPPFamily.DocPathOption(
    ExternalAPPFamily.DocPathOption.DocPathOptionElementType.File,
 @"HKEY_CURRENT_USER\Software\Microsoft\Office\14.0\Word\Options", "DOC-PATH", @"C:\Users\Administrator\Documents\");

        /// <summary>
        /// Image name that ResetAPPEnvironment hands to ProcessHelper.KillProcess.
        /// </summary>
        public static readonly string _processName = "WINWORD.EXE";

        /// <summary>
        /// Asks ProcessHelper.KillProcess to end processes named by _processName, so that a later
        /// StartAPP begins a new process.
        /// </summary>
        public void ResetAPPEnvironment()
        {
            ProcessHelper.KillProcess(_processName);
        }
        public void InitAPPEnvironment()
        {
        }
        public void FinalAPPEnvironment()
        {
        }
        public void StartAPP(string appCommandID = null)
        {
            string start_file_path = string.Empty;
            // start_file_path starts empty and is filled through ref; if the helper leaves it
            // empty or points at a missing file, the check below stops the launch.
            MSOfficeVersionHelper.GetOffice(MSOfficeVersionHelper.OfficeAppType.MSWord, MSOfficeVersionHelper.MSOfficeVersion.MSOffice_2010, ref start_file_path);
            if (string.IsNullOrEmpty(start_file_path) || !File.Exists(start_file_path))
            {
                return;
            }
            ProcessHelper.ExecuteWithNotWait(start_file_path, "");
        }
        public bool ValidateAPPInstall()
        {
            string start_file_path = string.Empty;
            MSOfficeVersionHelper.GetOffice(MSOfficeVersionHelper.OfficeAppType.MSWord, MSOfficeVersionHelper.MSOfficeVersion.MSOffice_2010, ref start_file_path);
            // True only when the helper produced a non-empty path that exists on disk, the same
            // test StartAPP applies before launching.
            return !string.IsNullOrEmpty(start_file_path) && File.Exists(start_file_path);
        }

        /// <summary>
        /// Writes dirPath to the registry value described by _Option_DocPath and passes back
        /// through dirPath_previous whatever RegistryHelper reports as the earlier value.
        /// </summary>
        public void ModifyAPPDocPath(string dirPath, out string dirPath_previous)
        {
            RegistryHelper.SetStringValue(_Option_DocPath.OptionFindPath, _Option_DocPath.OptionName, dirPath, out dirPath_previous);
        }

        public int GetAPPCommandCount()
        {
            return 0;
        }

        public BasicInfoList GetAPPCommandInfos()
        {
            return BasicInfoList.Empty;
        }

        #endregion
    }

    /// <summary>
    /// Same flow as the MSWord handler, but with the MSExcel app type, the EXCEL.EXE image name and
    /// the DefaultPath registry value.
    /// </summary>
    public class ExternalAPPHandler_MSOfficeExcel2010 : IExternalAPPHandler
    {
        public ExternalAPPHandler_MSOfficeExcel2010()
        {
        }


        #region Implement of IExternalAPPHandler 接口实现

        public static readonly ExternalAPPFamily.DocPathOption _Option_DocPath = new ExternalAPPFamily.DocPathOption(
    ExternalAPPFamily.DocPathOption.DocPathOptionElementType.File,
 @"HKEY_CURRENT_USER\Software\Microsoft\Office\14.0\Excel\Options", 
 "DefaultPath", @"C:\Users\Administrator\Documents\");

        public static readonly string _processName = "EXCEL.EXE";

        public void ResetAPPEnvironment()
        {
            ProcessHelper.KillProcess(_processName);
        }
        public void InitAPPEnvironment()
        {
        }
        public void FinalAPPEnvironment()
        {
        }
        public void StartAPP(string appCommandID = null)
        {
            string start_file_path = string.Empty;
            MSOfficeVersionHelper.GetOffice(MSOfficeVersionHelper.OfficeAppType.MSExcel, MSOfficeVersionHelper.MSOfficeVersion.MSOffice_2010, ref start_file_path);
            if (string.IsNullOrEmpty(start_file_path) || !File.Exists(start_file_path))
            {
                return;
            }
            ProcessHelper.ExecuteWithNotWait(start_file_path, "");
        }
        public bool ValidateAPPInstall()
        {
            string start_file_path = string.Empty;
            MSOfficeVersionHelper.GetOffice(MSOfficeVersionHelper.OfficeAppType.MSExcel, MSOfficeVersionHelper.MSOfficeVersion.MSOffice_2010, ref start_file_path);
            return (!string.IsNullOrEmpty(start_file_path) && File.Exists(start_file_path));
        }

        public void ModifyAPPDocPath(string dirPath, out string dirPath_previous)
        {
            RegistryHelper.SetStringValue(_Option_DocPath.OptionFindPath, _Option_DocPath.OptionName, dirPath, out dirPath_previous);
        }
        public int GetAPPCommandCount()
        {
            return 0;
        }

        public BasicInfoList GetAPPCommandInfos()
        {
            return BasicInfoList.Empty;
        }

        #endregion
    }

    /// <summary>
    /// Same flow as the handlers above with the MSPowerPoint app type; its registry key sits under
    /// HKEY_USERS for one fixed profile instead of HKEY_CURRENT_USER, so the value it writes
    /// belongs to that profile's hive.
    /// </summary>
    public class ExternalAPPHandler_MSOfficePowerPoint2010 : IExternalAPPHandler
    {
        public ExternalAPPHandler_MSOfficePowerPoint2010()
        {
        }


        #region Implement of IExternalAPPHandler 接口实现

        public static readonly ExternalAPPFamily.DocPathOption _Option_DocPath = new ExternalAPPFamily.DocPathOption(
    ExternalAPPFamily.DocPathOption.DocPathOptionElementType.File,
 @"HKEY_USERS\S-1-5-21-4159208132-3023589374-2272934255-500\Software\Microsoft\Office\14.0\PowerPoint\RecentFolderList",
 "Default", @"C:\Users\Administrator\Documents\");


        public static readonly string _processName = "POWERPNT.EXE";

        public void ResetAPPEnvironment()
        {
            ProcessHelper.KillProcess(_processName);
        }
        public void InitAPPEnvironment()
        {
        }
        public void FinalAPPEnvironment()
        {
        }
        public void StartAPP(string appCommandID = null)
        {
            string start_file_path = string.Empty;
            MSOfficeVersionHelper.GetOffice(MSOfficeVersionHelper.OfficeAppType.MSPowerPoint, MSOfficeVersionHelper.MSOfficeVersion.MSOffice_2010, ref start_file_path);
            if (string.IsNullOrEmpty(start_file_path) || !File.Exists(start_file_path))
            {
                return;
            }
            ProcessHelper.ExecuteWithNotWait(start_file_path, "");
        }
        public bool ValidateAPPInstall()
        {
            string start_file_path = string.Empty;
            MSOfficeVersionHelper.GetOffice(MSOfficeVersionHelper.OfficeAppType.MSPowerPoint, MSOfficeVersionHelper.MSOfficeVersion.MSOffice_2010, ref start_file_path);
            return (!string.IsNullOrEmpty(start_file_path) && File.Exists(start_file_path));
        }

        public void ModifyAPPDocPath(string dirPath, out string dirPath_previous)
        {
            RegistryHelper.SetStringValue(_Option_DocPath.OptionFindPath, _Option_DocPath.OptionName, dirPath, out dirPath_previous);
        }
        public int GetAPPCommandCount()
        {
            return 0;
        }

        public BasicInfoList GetAPPCommandInfos()
        {
            return BasicInfoList.Empty;
        }

        #endregion
    }

    /// <summary>
    /// Same flow with the MSOAccess app type, the MSACCESS.EXE image name and the Default Database
    /// Directory registry value.
    /// </summary>
    public class ExternalAPPHandler_MSOfficeAccess2010 : IExternalAPPHandler
    {
        public ExternalAPPHandler_MSOfficeAccess2010()
        {
        }


        #region Implement of IExternalAPPHandler 接口实现

        public static readonly ExternalAPPFamily.DocPathOption _Option_DocPath = new ExternalAPPFamily.DocPathOption(
ExternalAPPFamily.DocPathOption.DocPathOptionElementType.File,
 @"HKEY_CURRENT_USER\Software\Microsoft\Office\14.0\Access\Settings",
 "Default Database Directory", @"C:\Users\Administrator\Documents\");

        public static readonly string _processName = "MSACCESS.EXE";

        public void ResetAPPEnvironment()
        {
            ProcessHelper.KillProcess(_processName);
        }
        public void InitAPPEnvironment()
        {
        }
        public void FinalAPPEnvironment()
        {
        }
        public void StartAPP(string appCommandID = null)
        {
            string start_file_path = string.Empty;
            MSOfficeVersionHelper.GetOffice(MSOfficeVersionHelper.OfficeAppType.MSOAccess, MSOfficeVersionHelper.MSOfficeVersion.MSOffice_2010, ref start_file_path);
            if (string.IsNullOrEmpty(start_file_path) || !File.Exists(start_file_path))
            {
                return;
            }
            ProcessHelper.ExecuteWithNotWait(start_file_path, "");
        }
        public bool ValidateAPPInstall()
        {
            string start_file_path = string.Empty;
            MSOfficeVersionHelper.GetOffice(MSOfficeVersionHelper.OfficeAppType.MSOAccess, MSOfficeVersionHelper.MSOfficeVersion.MSOffice_2010, ref start_file_path);
            return (!string.IsNullOrEmpty(start_file_path) && File.Exists(start_file_path));
        }

        public void ModifyAPPDocPath(string dirPath, out string dirPath_previous)
        {
            RegistryHelper.SetStringValue(_Option_DocPath.OptionFindPath, _Option_DocPath.OptionName, dirPath, out dirPath_previous);
        }
        public int GetAPPCommandCount()
        {
            return 0;
        }

        public BasicInfoList GetAPPCommandInfos()
        {
            return BasicInfoList.Empty;
        }
        #endregion
    }



}
