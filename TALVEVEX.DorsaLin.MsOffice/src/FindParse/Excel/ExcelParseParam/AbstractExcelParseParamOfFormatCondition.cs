/*
 * Abstract parameter bag for conditional-format parsing in Excel that extends
 * AbstractFindParseParam with sheet, row, range, index and border settings. Every property is a
 * plain pass-through to its private field, with no validation.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam
{
	public abstract class AbstractExcelParseParamOfFormatCondition : AbstractFindParseParam
	{
        private string fiSheetName;

        public string SheetName
        {
            get
            {
                return this.fiSheetName;
            }
            set
            {
                this.fiSheetName = value;
            }
        }
        private int fiSheetNameAlias;

        public int SheetNameAlias
        {
            get
            {
                return this.fiSheetNameAlias;
            }
            set
            {
                this.fiSheetNameAlias = value;
            }
        }
        /// <summary>
        /// Row and Range are held as strings exactly as given. They are not parsed or checked here,
        /// so a malformed reference is only found by whatever code later reads them.
        /// </summary>
        private string fiRow;

        public string Row
        {
            get
            {
                return this.fiRow;
            }
            set
            {
                this.fiRow = value;
            }
        }
        private string fiRange;

        public string Range
        {
            get
            {
                return this.fiRange;
            }
            set
            {
                this.fiRange = value;
            }
        }
        private int fiFind_FormatConditionsIndex;

        public int Find_FormatConditionsIndex
        {
            get
            {
                return this.fiFind_FormatConditionsIndex;
            }
            set
            {
                this.fiFind_FormatConditionsIndex = value;
            }
        }
        /// <summary>
        /// Until assigned, BorderType holds the zero value of BorderEnu, which is the default for
        /// any enum field.
        /// </summary>
        private BorderEnu fiBorderType;

        public BorderEnu BorderType
        {
            get
            {
                return this.fiBorderType;
            }
            set
            {
                this.fiBorderType = value;
            }
        }
        /// <summary>
        /// The empty protected constructor lets only subclasses create the object. Strings start
        /// null and numbers start at 0.
        /// </summary>
        protected AbstractExcelParseParamOfFormatCondition()
		{

		}
	}
}
