namespace TALVEVEX.DorsaLin.MsOffice
{
    /// <summary>
    /// 评分XML中 OfficeType 属性的取值（与 MsOfficeType 的常量一致）。
    /// </summary>
    public enum OfficeType
    {
        WORD = 1,
        EXCEL = 2,
        PPT = 3
    }

    /// <summary>
    /// 评分XML中 ParseType 属性的取值：1 为 Com 解析，其它为 OpenXml 解析。
    /// </summary>
    public enum OfficeParseType
    {
        COM解析 = 1,
        XML解析 = 2
    }

    /// <summary>
    /// MsOfficeXmlSimpleFactory 比较的 OfficeType 取值。
    /// </summary>
    public static class MsOfficeType
    {
        public const int MSWord = (int)OfficeType.WORD;
        public const int MSExcel = (int)OfficeType.EXCEL;
        public const int MSPowerPoint = (int)OfficeType.PPT;
    }
}
