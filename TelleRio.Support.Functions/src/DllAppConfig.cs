/*
 * Finds the .dll.config file beside an assembly and opens it as a Configuration object, so a
 * library can read its own settings instead of the host's. When caller is null, the assembly of
 * the method that called the path helper is used.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace TelleRio.Support.Functions
{
    public static class DllAppConfig
    {
        public static string DllConfigFilePath(Assembly caller)
        {
            // 如 C:\work\TestAssemblyConfig\TestAssemblyConfig\bin\Debug\TestAssemblyConfig.vshost.exe.Config
            Assembly callerAssembly = caller;
            if (callerAssembly == null)
            {
                callerAssembly = Assembly.GetCallingAssembly();
            }
            // CodeBase is a file URI; the folder part is turned back into a local path. For
            // assembly Lib loaded from C:\app, the result is C:\app\Lib.dll.config.
            var uri = new Uri(Path.GetDirectoryName(new Uri(callerAssembly.CodeBase).LocalPath));
            // The base name comes from the assembly's simple name, not from its file name.
            return Path.Combine(uri.LocalPath, callerAssembly.GetName().Name + ".dll.config");
        }

        public static string DllFilePath(Assembly caller)
        {
            Assembly callerAssembly = caller;
            if (callerAssembly == null)
            {
                callerAssembly = Assembly.GetCallingAssembly();
            }
            var uri = new Uri(Path.GetDirectoryName(new Uri(callerAssembly.CodeBase).LocalPath));
            return uri.LocalPath;
        }

        // 获取当前配置文件的Configuration对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Configuration CurrentDllConfiguration(Assembly caller)
        {
            //http://msdn.microsoft.com/zh-cn/library/system.configuration.configurationmanager.openmappedexeconfiguration(v=vs.110).aspx
            ExeConfigurationFileMap configFile = new ExeConfigurationFileMap();
            configFile.ExeConfigFilename = DllAppConfig.DllConfigFilePath(caller ?? Assembly.GetCallingAssembly());
            // ConfigurationUserLevel.None means only the mapped file is read; no per-user config
            // files are merged in.
            return ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);
        }
    }
}
