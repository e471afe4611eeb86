/*
 * Reads one design-time property of a named form in an Access database through Office interop.
 * GetFormPropInfo gets an Access application instance and opens the database at AccessDBFile. It
 * opens the form in design view and maps the requested enum value to an Access property name. It
 * then returns that property's value as a string. CloseReportAccess runs in the finally block, so
 * the instance is handed back whether the read succeeds or throws.
 */
using System;
using accessApp = Microsoft.Office.Interop.Access;
using TALVEVEX.DorsaLin.Log.Imp;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.Access.FindParse.DBPropKey;

namespace TALVEVEX.DorsaLin.Access.FindParse.ParseParam
{
    public partial class AccessParserUtils
    {
        #region 获取表单信息
        /// <summary>
        /// 获取指定表单信息
        /// </summary>
        /// <param name="formName">表单名字</param>
        /// <param name="accEnum">要获取属性信息</param>
        /// <returns>返回表单属性信息</returns>
        public string GetFormPropInfo(string formName, AccessFormEnum accEnum)
        {
            // Returned only when the enum value has no mapped property name, so unmapped values
            // yield an empty string.
            string propInfo = string.Empty;

            accessApp::Application objAccessApp = AccessAppMng.GetAccessAppIns();
            try
            {
                // The second argument opens the database non-exclusively and the third passes an
                // empty password.
                objAccessApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                // Turns off Access warning prompts so the design-view open below does not stop and
                // wait for a user.
                objAccessApp.DoCmd.SetWarnings(0);
                objAccessApp.Visible = false;
                // The form must be opened here, because the Forms collection only holds open
                // forms.
                objAccessApp.DoCmd.OpenForm(formName, accessApp::AcFormView.acDesign,
                    System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                    accessApp::AcFormOpenDataMode.acFormPropertySettings,
                    accessApp::AcWindowMode.acWindowNormal, System.Reflection.Missing.Value);

                // This lookup by name depends on the OpenForm call above having succeeded for the
                // same formName.
                accessApp::Form form = objAccessApp.Forms[formName];//此种形式是指定窗口对象的方式

                // Each enum value maps to the Access property of the same setting, e.g.
                // FormAllowAdd reads "AllowAdditions".
                string pFormPropName = "";
                //获取表单上的属性
                if (accEnum == AccessFormEnum.ScrollbarStatus)
                {
                    pFormPropName = "ScrollBars";
                }
                else if (accEnum == AccessFormEnum.MaxMinButtonStatus)
                {
                    pFormPropName = "MinMaxButtons";
                }
                else if (accEnum == AccessFormEnum.FormCaption)
                {
                    pFormPropName = "Caption";
                }
                else if (accEnum == AccessFormEnum.FormBorderStyle)
                {
                    pFormPropName = "BorderStyle";
                }
                else if (accEnum == AccessFormEnum.FormRecordSelectors)
                {
                    pFormPropName = "RecordSelectors";
                }
                else if (accEnum == AccessFormEnum.FormNavigationButtons)
                {
                    pFormPropName = "NavigationButtons";
                }
                else if (accEnum == AccessFormEnum.FormDividingLines)
                {
                    pFormPropName = "DividingLines";
                }
                else if (accEnum == AccessFormEnum.FormControlBox)
                {
                    pFormPropName = "ControlBox";
                }
                else if (accEnum == AccessFormEnum.FormRecordSource)
                {
                    pFormPropName = "RecordSource";
                }
                else if (accEnum == AccessFormEnum.FormFilter)
                {
                    pFormPropName = "Filter";
                }
                else if (accEnum == AccessFormEnum.FormAllowAdd)
                {
                    pFormPropName = "AllowAdditions";
                }
                else if (accEnum == AccessFormEnum.FormAllowEdit)
                {
                    pFormPropName = "AllowEdits";
                }
                else if (accEnum == AccessFormEnum.FormAllowDelete)
                {
                    pFormPropName = "AllowDeletions";
                }
                else if (accEnum == AccessFormEnum.FormAllowFilter)
                {
                    pFormPropName = "AllowFilters";
                }
                else if (accEnum == AccessFormEnum.FormCloseButton)
                {
                    pFormPropName = "CloseButton";
                }
                else if (accEnum == AccessFormEnum.FormPicture)
                {
                    pFormPropName = "Picture";
                }
                else if (accEnum == AccessFormEnum.FormPictureTiling)
                {
                    pFormPropName = "PictureTiling";
                }

                if (!string.IsNullOrEmpty(pFormPropName))
                {
                    // Convert.ToString turns a null property value into an empty string, and the
                    // finally block still runs after this return.
                    return Convert.ToString(form.Properties[pFormPropName].Value);
                }

            }
            catch (Exception err)
            {
                // Logs the form name and message, then passes the exception on to the caller.
                log.Debug("获取表单'" + formName + "信息时出错，出错信息为:" + err.Message);
                throw err;
            }
            finally
            {
                // The application is passed by ref, so the helper can change the caller's variable
                // while closing the form and database.
                CloseReportAccess(ref objAccessApp, formName);
            }
            return propInfo;
        }
        #endregion
    }
}
