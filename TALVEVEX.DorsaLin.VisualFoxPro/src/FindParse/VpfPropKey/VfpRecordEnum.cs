/*
 * Lists the record-check keys, and NotSupport stays zero, so a default, unset key reads as
 * unsupported.
 */
namespace TALVEVEX.DorsaLin.VisualFoxPro.FindParse.VpfPropKey
{
    public enum VfpRecordEnum
    {
        NotSupport = 0,// 不支持

        RecordEqual,// [源记录]和[记录值]值是否相等
        ChkModiRecord, // [源记录]是否有被修改 或缺少记录或多出不必要记录
        RecordDbcViewEqual,// [源记录]和[视图(数据库表名取出)]值是否相等       

    }
}
