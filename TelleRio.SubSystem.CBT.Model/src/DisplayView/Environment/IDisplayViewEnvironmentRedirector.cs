/*
 * Declares one operation that takes a display view path and returns a path for it.
 */
using System;

namespace TelleRio.SubSystem.CBT.Model.DisplayView.Environment
{
    /// <summary>
/// 展示视图环境重定向器
/// </summary>
public interface IDisplayViewEnvironmentRedirector
{
    DisplayViewPath Redirect(DisplayViewPath viewPath);
}
}
