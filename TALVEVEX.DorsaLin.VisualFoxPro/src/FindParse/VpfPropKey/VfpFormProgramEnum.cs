/*
 * Lists the form-program check keys, and an unset value defaults to zero, which is NotSupport.
 */
namespace TALVEVEX.DorsaLin.VisualFoxPro.FindParse.VpfPropKey
{
    public enum VfpFormProgramEnum
    {
        NotSupport = 0,// 不支持
        VBSourceCode, // VB源代码
        ChkModifyFormProgram, // 修改过表单程序
        ChkModifyFormProgram_Original, // 和原始表单程序的代码比较      
    }
}
