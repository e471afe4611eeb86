/*
 * Reads a single property of one named control on an Access form and returns it as a string. It
 * opens the class's AccessDBFile in a shared Access application instance and opens the form in
 * design view. It then scans the form's controls for a name match and lets the AccessFormEnum
 * value pick which property to return. Every exit path, whether a normal return, a not-found
 * result or an exception, passes the application and form name to CloseReportAccess in the finally
 * block.
 */
namespace TALVEVEX.DorsaLin.Access.FindParse.ParseParam
{
    using System;
    using Microsoft.Office.Interop.Access;
    using Microsoft.Office.Interop.Access.Dao;
    using TALVEVEX.DorsaLin.Access.FindParse;
    using TALVEVEX.DorsaLin.Access.FindParse.DBPropKey;
    using TALVEVEX.DorsaLin.Log;

    /// <summary>
    /// 描述:AccessParser工具类
    /// </summary>
    public partial class AccessParserUtils
    {
        /// <summary>
        /// 取得表单中指定控件的属性信息.
        /// </summary>
        /// <returns></returns>
        public string GetFormCtrlPropInfo(string formName, string columnName, AccessFormEnum accEnum)
        {
            // The empty string is the fallback result when no control matches, and when the
            // requested property does not apply to the matched control's type.
            string val = string.Empty;
            // acApp is passed by ref to CloseReportAccess in the finally block, so the returns
            // inside the loop still reach that cleanup.
            Application acApp = AccessAppMng.GetAccessAppIns();
            try
            {
                acApp.OpenCurrentDatabase(AccessDBFile, false, "");
                acApp.DoCmd.SetWarnings(0); // 关闭系统消息
                acApp.Visible = false; // 隐藏Access系统
                // The form must be open for the next line to work, because the Forms collection
                // indexed by name only holds open forms.
                acApp.DoCmd.OpenForm(formName, Microsoft.Office.Interop.Access.AcFormView.acDesign, Type.Missing, Type.Missing, AcFormOpenDataMode.acFormPropertySettings, AcWindowMode.acWindowNormal, Type.Missing);
                Microsoft.Office.Interop.Access.Form acForm = acApp.Forms[formName];
                // The match trims both names and ignores case, so " txtName " matches "TXTNAME".
                // The first matching control returns immediately, so any later controls are never
                // inspected.
                foreach (Microsoft.Office.Interop.Access.Control acCtrl in acForm.Controls)
                {
                    if (acCtrl.Name.Trim().Equals(columnName.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        // Each branch returns at once. If the enum value matches none of the
                        // branches below, the loop moves on and the method ends with the not-found
                        // log and an empty string.
                        if (accEnum == AccessFormEnum.CmdButtonOnClick)
                        {
                            return acCtrl.Properties["OnClick"].Value;
                        }

                        if (accEnum == AccessFormEnum.IsExistsCtl)
                        {
                            return "true";
                        }

                        if (accEnum == AccessFormEnum.GetSectionOfCtl)
                        {
                            // The dynamic casts resolve members such as Section that are not on
                            // the Control interface at run time. A control type that lacks the
                            // member throws, and the catch block logs that exception and rethrows
                            // it.
                            return ((dynamic)acCtrl).Section.ToString();
                        }

                        // Text is type-specific: a text box gives ControlSource, while a label or command
                        // button gives Caption; any other control type gives an empty string.
                        if (accEnum == AccessFormEnum.GetCtlText)
                        {
                            // Each as cast yields null for a non-matching type, so only one of
                            // these branches applies, for example a Label returns its Caption.
                            if (acCtrl as TextBox != null)
                            {
                                return (acCtrl as TextBox).ControlSource;
                            }
                            else if (acCtrl as Label != null)
                            {
                                return (acCtrl as Label).Caption;
                            }

                            else if (acCtrl as CommandButton != null)
                            {
                                return (acCtrl as CommandButton).Caption;
                            }

                            return val;
                        }

                        if (accEnum == AccessFormEnum.GetFontName)
                        {
                            return ((dynamic)acCtrl).FontName.ToString();
                        }

                        if (accEnum == AccessFormEnum.GetFontSize)
                        {
                            return ((dynamic)acCtrl).FontSize.ToString();
                        }

                        if (accEnum == AccessFormEnum.FormCtlFontBold)
                        {
                            return ((dynamic)acCtrl).FontBold.ToString();
                        }

                        if (accEnum == AccessFormEnum.FormCtlForeColor)
                        {
                            return ((dynamic)acCtrl).ForeColor.ToString();
                        }

                        if (accEnum == AccessFormEnum.FormCtlBackColor)
                        {
                            return ((dynamic)acCtrl).BackColor.ToString();
                        }

                        if (accEnum == AccessFormEnum.FormCtlFontWeight)
                        {
                            return ((dynamic)acCtrl).FontWeight.ToString();
                        }

                        if (accEnum == AccessFormEnum.FormCtlFontUnderline)
                        {
                            return ((dynamic)acCtrl).FontUnderline.ToString();
                        }

                        if (accEnum == AccessFormEnum.FormCtlTop)
                        {
                            return ((dynamic)acCtrl).Top.ToString();
                        }

                        if (accEnum == AccessFormEnum.FormCtlLeft)
                        {
                            return ((dynamic)acCtrl).Left.ToString();
                        }

                        if (accEnum == AccessFormEnum.FormCtlWidth)
                        {
                            return ((dynamic)acCtrl).Width.ToString();
                        }

                        if (accEnum == AccessFormEnum.FormCtlHeight)
                        {
                            return ((dynamic)acCtrl).Height.ToString();
                        }

                        if (accEnum == AccessFormEnum.FormCtlInputMask)
                        {
                            return ((dynamic)acCtrl).InputMask.ToString();
                        }

                        if (accEnum == AccessFormEnum.FormCtlBorderColor)
                        {
                            return ((dynamic)acCtrl).BorderColor.ToString();
                        }

                        if (accEnum == AccessFormEnum.FormCtlEnabled)
                        {
                            return ((dynamic)acCtrl).Enabled.ToString();
                        }

                        if (accEnum == AccessFormEnum.DefaultValue)
                        {
                            return ((dynamic)acCtrl).DefaultValue.ToString();
                        }

                        if (accEnum == AccessFormEnum.FormBodyPropControlSource)
                        {
                            // Only text boxes and combo boxes expose ControlSource here. Any other
                            // control type falls through to the empty string.
                            var txtCtrl = acCtrl as TextBox;
                            if (txtCtrl != null)
                            {
                                return txtCtrl.ControlSource;
                            }

                            var txtComboBoxCtrl = acCtrl as ComboBox;
                            if (txtComboBoxCtrl != null)
                            {
                                return txtComboBoxCtrl.ControlSource;
                            }

                            return val;
                        }

                        // RowSource and RowSourceType are read only from combo boxes. A list box
                        // or any other control returns the empty string.
                        if (accEnum == AccessFormEnum.FormCtlRowSource)
                        {
                            var acComboBoxCtrl = acCtrl as ComboBox;
                            if (acComboBoxCtrl != null)
                            {
                                return acComboBoxCtrl.RowSource;
                            }

                            return val;
                        }

                        if (accEnum == AccessFormEnum.FormCtlRowSourceType)
                        {
                            var acComboBoxCtrl = acCtrl as ComboBox;
                            if (acComboBoxCtrl != null)
                            {
                                return acComboBoxCtrl.RowSourceType;
                            }

                            return val;
                        }

                        if (accEnum == AccessFormEnum.FormCtlSpecialEffect)
                        {
                            return ((dynamic)acCtrl).SpecialEffect.ToString();
                        }
                    }
                }

                // This line is reached when no control name matched, and also when a control
                // matched but the enum value had no branch.
                log.Debug("未找到指定Form'" + formName + "'中'" + columnName + "'");
            }
            catch (Exception ex)
            {
                // The failing form and control names are logged with the message before the
                // exception is rethrown to the caller. The finally block still runs after this.
                log.Debug("获取表单'" + formName + "'中'" + columnName + "'信息时出错，出错信息为:" + ex.Message);
                throw ex;
            }
            finally
            {
                // This runs on every path, including returns from inside the loop and rethrown
                // exceptions.
                CloseReportAccess(ref acApp, formName);
            }

            // Only the not-found path reaches this line, and it returns the empty fallback value.
            return val;
        }
    }
}
