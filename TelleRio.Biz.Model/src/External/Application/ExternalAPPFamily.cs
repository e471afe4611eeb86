/*
 * Holds the catalogue of desktop applications the program can drive. Each ExternalAPPFamily pairs
 * a code with a process name, an optional start path, a handler object and the file extensions it
 * opens. The static constructor fills the shared _Registry once, before the type is first used.
 * Because Regist rejects a code that is already present, a repeated code in that list would throw
 * during type initialization and leave the type unusable. Callers look families up by exact code
 * or by file extension. DocPathOption describes the registry value that holds an application's
 * default document folder, and ExternalAPPFamilyList adds a code test to a plain list.
 */
using System;
using System.Collections.Generic;
using TelleRio.Biz.DataField;

namespace TelleRio.Biz.Model.External.Application
{
    /// <summary>
    /// 外部交互应用族：一个可被驱动的桌面应用（代码、名称、进程名、可打开的文件扩展名、处理器）
    /// </summary>
    public class ExternalAPPFamily
    {
        /// <summary>
        /// 已登记的外部交互应用族
        /// </summary>
        public static readonly ExternalAPPFamilyRegistry _Registry = new ExternalAPPFamilyRegistry();

        /// <summary>
        /// The _Registry field initializer runs before this body, so every Regist call here starts
        /// from an empty registry. The order of these calls is the order GetFamiliesByFileExtension
        /// returns shared extensions in.
        /// </summary>
        static ExternalAPPFamily()
        {
            _Registry.Regist(new ExternalAPPFamily("10011101", "记事本", "notepad.exe", ExternalAPPHandler_MSNotepad._EXEPath, new ExternalAPPHandler_MSNotepad(), ".txt", ".htm", ".html", ".css", ".js"));
            _Registry.Regist(new ExternalAPPFamily("11121101", "Microsoft Word 2010", ExternalAPPHandler_MSOfficeWord2010._processName, null, new ExternalAPPHandler_MSOfficeWord2010(), ".doc", ".docx"));
            _Registry.Regist(new ExternalAPPFamily("11121201", "Microsoft Excel 2010", ExternalAPPHandler_MSOfficeExcel2010._processName, null, new ExternalAPPHandler_MSOfficeExcel2010(), ".xls", ".xlsx"));
            _Registry.Regist(new ExternalAPPFamily("11121301", "Microsoft PowerPoint 2010", ExternalAPPHandler_MSOfficePowerPoint2010._processName, null, new ExternalAPPHandler_MSOfficePowerPoint2010(), ".ppt", ".pptx"));
            _Registry.Regist(new ExternalAPPFamily("11121401", "Microsoft Access 2010", ExternalAPPHandler_MSOfficeAccess2010._processName, null, new ExternalAPPHandler_MSOfficeAccess2010(), ".mdb", ".accdb"));
            _Registry.Regist(new ExternalAPPFamily("11121501", "Outlook Express 模拟器", "TALVEVEX.WELSAVIO.OESimulator.exe", null, new ExternalAPPHandler_NEEAMSOfficeOESimulator(), ".eml"));
            _Registry.Regist(new ExternalAPPFamily("11131101", "Microsoft Visual Basic 6.0", ExternalAPPHandler_MSVSVB6._processName, null, new ExternalAPPHandler_MSVSVB6(), ".vbp", ".frm", ".bas"));
            _Registry.Regist(new ExternalAPPFamily("11131201", "Microsoft Visual C++ 6.0", ExternalAPPHandler_MSVSVC6._processName, null, new ExternalAPPHandler_MSVSVC6(), ".dsw", ".dsp", ".c", ".cpp"));
            _Registry.Regist(new ExternalAPPFamily("11131301", "Microsoft Visual FoxPro 6.0", ExternalAPPHandler_MSVSVF6._processName, null, new ExternalAPPHandler_MSVSVF6(), ".pjx", ".prg", ".dbf"));
            // No extensions are passed here, so FileExtensions is empty and
            // GetFamiliesByFileExtension never returns this family; the same holds for 11141201.
            _Registry.Regist(new ExternalAPPFamily("11141101", "资源管理器", "explorer.exe", @"C:\Windows\explorer.exe", new ExternalAPPHandler_MSExplorer()));
            _Registry.Regist(new ExternalAPPFamily("11141201", "Internet Explorer 模拟器", "TALVEVEX.WELSAVIO.IESimulator.exe", null, new ExternalAPPHandler_NEEAMSIESimulator()));
            _Registry.Regist(new ExternalAPPFamily("12111101", "Adobe Photoshop CS5", ExternalAPPHandler_AdobePhotoshopCS5._processName, null, new ExternalAPPHandler_AdobePhotoshopCS5(), ".psd"));
            _Registry.Regist(new ExternalAPPFamily("13121101", "MySQL Shell", "TALVEVEX.WELSAVIO.MySQLShell.exe", null, new ExternalAPPHandler_NEEAORAMySQLShell(), ".sql"));
            _Registry.Regist(new ExternalAPPFamily("14111101", "NetBeans 6", ExternalAPPHandler_TALVEVEXSunNetBeans6._processName, ExternalAPPHandler_TALVEVEXSunNetBeans6._EXEPath, new ExternalAPPHandler_TALVEVEXSunNetBeans6(), ".java"));
            _Registry.Regist(new ExternalAPPFamily("51111101", "WPS 文字 2013", ExternalAPPHandler_KSWPSWriter2013._processName, null, new ExternalAPPHandler_KSWPSWriter2013(), ".wps", ".doc", ".docx"));
            _Registry.Regist(new ExternalAPPFamily("51111201", "WPS 表格 2013", ExternalAPPHandler_KSWPSSpreadsheets2013._processName, null, new ExternalAPPHandler_KSWPSSpreadsheets2013(), ".et", ".xls", ".xlsx"));
            _Registry.Regist(new ExternalAPPFamily("51111301", "WPS 演示 2013", ExternalAPPHandler_KSWPSPresentition2013._processName, null, new ExternalAPPHandler_KSWPSPresentition2013(), ".dps", ".ppt", ".pptx"));
        }

        public string Code { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 应用的进程（映像）名
        /// </summary>
        public string ProcessName { get; set; }

        /// <summary>
        /// 默认启动文件路径（空时按进程名启动）
        /// </summary>
        public string DefaultStartFilePath { get; set; }

        /// <summary>
        /// 应用能打开的文件扩展名（含点）
        /// </summary>
        public List<string> FileExtensions { get; private set; }

        public IExternalAPPHandler EAHandler { get; set; }

        /// <summary>
        /// Starts as Using, and ExternalInteractionAPPFamilyRegistry.GetEAFsByEIFCodes passes over
        /// a family in any other state.
        /// </summary>
        public UsingState.UsingStateValue UsingState { get; set; }

        public ExternalAPPFamily(string code, string name, string processName, string defaultStartFilePath, IExternalAPPHandler eaHandler, params string[] fileExtensions)
        {
            this.Code = code;
            this.Name = name;
            this.ProcessName = processName;
            this.DefaultStartFilePath = defaultStartFilePath;
            this.EAHandler = eaHandler;
            // Copies the params array, so an empty argument list gives an empty list, and later
            // edits to a passed array do not reach this family.
            this.FileExtensions = new List<string>(fileExtensions);
            this.UsingState = DataField.UsingState.UsingStateValue.Using;
        }

        /// <summary>
        /// 取得有效的默认启动文件路径：未给定默认路径时为进程名
        /// </summary>
        public string GetValidDefaultStartFilePath()
        {
            // For 11121101, whose start path is null, this returns the handler's process name; for
            // 10011101 it returns the handler's _EXEPath.
            return string.IsNullOrEmpty(this.DefaultStartFilePath) ? this.ProcessName : this.DefaultStartFilePath;
        }

        /// <summary>
        /// 文档路径选项：应用在注册表（或配置）中保存默认文档目录的位置
        /// </summary>
        public class DocPathOption
        {
            public enum DocPathOptionElementType
            {
                File = 1,
            }

            public DocPathOptionElementType ElementType { get; private set; }

            /// <summary>
            /// 选项所在的注册表键路径
            /// </summary>
            public string OptionFindPath { get; private set; }

            /// <summary>
            /// 选项的值名
            /// </summary>
            public string OptionName { get; private set; }

            /// <summary>
            /// 应用的缺省文档目录
            /// </summary>
            public string OptionDefaultValue { get; private set; }

            public DocPathOption(DocPathOptionElementType elementType, string optionFindPath, string optionName, string optionDefaultValue)
            {
                this.ElementType = elementType;
                this.OptionFindPath = optionFindPath;
                this.OptionName = optionName;
                this.OptionDefaultValue = optionDefaultValue;
            }

            /// <summary>
            /// The int is cast without a range check: 1 gives File, and any other number gives an
            /// enum value with no named member.
            /// </summary>
            public DocPathOption(int elementType, string optionFindPath, string optionName, string optionDefaultValue)
                : this((DocPathOptionElementType)elementType, optionFindPath, optionName, optionDefaultValue)
            {
            }
        }
    }

    /// <summary>
    /// 外部交互应用族的登记表（按登记顺序）
    /// </summary>
    public class ExternalAPPFamilyRegistry
    {
        /// <summary>
        /// Lookups scan this list in registration order, so the first family added wins any tie.
        /// </summary>
        private readonly List<ExternalAPPFamily> familys = new List<ExternalAPPFamily>();

        public void Regist(ExternalAPPFamily family)
        {
            // Codes compare ordinally and case-sensitively, and a second family with the same code
            // throws ArgumentException. Inside the static constructor, that exception fails
            // initialization of the whole type.
            if (this.GetFamilyByCode(family.Code) != null)
            {
                throw new ArgumentException("ExternalAPPFamily registered: " + family.Code);
            }
            this.familys.Add(family);
        }

        /// <summary>
        /// 按代码取应用族，未登记时为 null
        /// </summary>
        public ExternalAPPFamily GetFamilyByCode(string code)
        {
            // Find returns the first family whose code matches, or null when none does.
            return this.familys.Find(f => string.Equals(f.Code, code));
        }

        /// <summary>
        /// 能打开指定扩展名（含点，不分大小写）文件的应用族，按登记顺序
        /// </summary>
        public List<ExternalAPPFamily> GetFamiliesByFileExtension(string fileExtension)
        {
            // Returns a new list, which is empty when nothing matches. For example, ".DOCX"
            // matches both 11121101 and 51111101, in that order.
            return this.familys.FindAll(f => f.FileExtensions.Exists(e => string.Equals(e, fileExtension, StringComparison.OrdinalIgnoreCase)));
        }
    }

    /// <summary>
    /// 外部交互应用族列表
    /// </summary>
    public class ExternalAPPFamilyList : List<ExternalAPPFamily>
    {
        public ExternalAPPFamilyList()
        {
        }

        public ExternalAPPFamilyList(IEnumerable<ExternalAPPFamily> familys)
            : base(familys)
        {
        }

        /// <summary>
        /// Exact, case-sensitive comparison, unlike the case-insensitive extension lookup in the
        /// registry.
        /// </summary>
        public bool ExistsByEAFCode(string eafCode)
        {
            return this.Exists(f => string.Equals(f.Code, eafCode));
        }
    }
}
