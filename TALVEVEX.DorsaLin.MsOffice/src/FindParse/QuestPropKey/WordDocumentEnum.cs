/*
 * Declares named int constants with implicit consecutive values from NotSupport = 0 to
 * CustomDocumentProperties = 53, so each value equals the member's zero-based place in the list.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    /// <summary>
    /// Word文档的测试数据 枚举
    /// </summary>
    public enum WordDocumentEnum
    {
        /// <summary>
        /// NotSupport = 0 is the default of the type, so an unset field reads as NotSupport rather
        /// than as PageFind (1).
        /// </summary>
        NotSupport,
        PageFind,
        MailMergeFile,
        InSertMERGEFIELD,
        GetAllFieldCode,
        Find,
        InSertExcel,
        ParaTitleFind,
        ParaTitleOnlyFind,
        ParaTitleNotFont,
        FindTableOfContents,
        FindColumns,
        FindColumnsSpacing,
        FindColumnWidth,
        FindTableOfContentsColumns,
        FindFiles,
        CoverFindAllAndNot,
        FindSectionType,
        FindStyleName,
        FindHyperlinkAddress,
        FindFootnoteReference,
        FootnoteNumberStyle,
        FindTableOfContentsSectionNumber,
        IsStyleExist,
        FindTableOfContentsPageNumber,
        FindTableOfContentParagraphCount,
        GetAllHeaderFieldCode,
        GetAllHeaderInnerText,
        GetAllFooterFieldCode,
        GetAllFooterInnerText,
        DocumentTheme,
        SectionsCount,
        IsDocumentBuildingBlocksExist,
        ExistStyleFont,
        ExistStylePoints,
        ExistStyleAlignment,
        ExistStyleCharacterFirstIndent,
        IsZipPathExist,
        EndNoteSectionNumber,
        FindTableOfFiguresFormat,
        TableOfContentsLevelAndPage,
        BackgroundForeColor,
        GradientStyle,
        PresetGradientType,
        GetHeaderFirstJustification,
        TotalPages,
        ProtectionType,
        ProtectedForForms,
        ExecuteUnprotect,
        HorizontalLineCount,
        HorizontalLineDesc,
        PageNumberAtMarginPosition,
        /// <summary>
        /// IsDocContainShapeOfMsoLine is 52 here and 10 in WordShapeEnu. The two are distinct
        /// types, so converting between them needs an explicit cast that keeps the number, not the
        /// name, and 52 cast to WordShapeEnu names no member.
        /// </summary>
        IsDocContainShapeOfMsoLine,
        CustomDocumentProperties

    }
}
