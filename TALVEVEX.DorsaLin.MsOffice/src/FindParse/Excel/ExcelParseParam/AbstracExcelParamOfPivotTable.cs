/*
 * Abstract parameter bag for pivot-table parsing in Excel that adds six properties to
 * AbstractFindParseParam. Each property is backed by a private field and stores whatever it is
 * given, with no checks or conversion.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam
{
	public abstract class AbstracExcelParamOfPivotTable : AbstractFindParseParam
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
        /// <summary>
        /// SheetNameAlias is an int kept apart from the string SheetName. Nothing in this class
        /// ties the two together, so whoever reads them decides which one counts.
        /// </summary>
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
        private string fiExcelFieldName;

        public string ExcelFieldName
        {
            get
            {
                return this.fiExcelFieldName;
            }
            set
            {
                this.fiExcelFieldName = value;
            }
        }
        /// <summary>
        /// FilterIndexNum and PivotTablesNum stay 0 until set. No range check is made here, so zero
        /// or negative values pass straight through to the consumer.
        /// </summary>
        private int fiFilterIndexNum;

        public int FilterIndexNum
        {
            get
            {
                return this.fiFilterIndexNum;
            }
            set
            {
                this.fiFilterIndexNum = value;
            }
        }
        private int fiPivotTablesNum;

        public int PivotTablesNum
        {
            get
            {
                return this.fiPivotTablesNum;
            }
            set
            {
                this.fiPivotTablesNum = value;
            }
        }
        private string fiExcelFieldType;

        public string ExcelFieldType
        {
            get
            {
                return this.fiExcelFieldType;
            }
            set
            {
                this.fiExcelFieldType = value;
            }
        }
        /// <summary>
        /// The constructor is protected and empty, so only a subclass can create the object. All
        /// strings start as null and all ints as 0.
        /// </summary>
        protected AbstracExcelParamOfPivotTable()
		{

		}
	}
}
