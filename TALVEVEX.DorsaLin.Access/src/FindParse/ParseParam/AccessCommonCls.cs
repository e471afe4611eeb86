/*
 * Plain holder types: an empty class, and a pair that ties a control-and-form name to the
 * control's tab order position.
 */
namespace TALVEVEX.DorsaLin.Access.FindParse.ParseParam
{
    public class AccessCommonCls
    {
    }

    public class AccessFormTabIndex
    {
        /// <summary>
        /// Stores both values as given, without any checks.
        /// </summary>
        public AccessFormTabIndex(string formCtlName, int tabIndex)
        {
            this.FormCtlName = formCtlName;
            this.TabIndex = tabIndex;
        }
        /// <summary>
        /// 控件名_对应的窗体名
        /// </summary>
        public string FormCtlName { get; set; }

        /// <summary>
        /// 绘制Access窗体时窗体上每一个控件的顺序，TabIndex
        /// </summary>
        public int TabIndex { get; set; }
    }
}
