/*
 * Command of 014 Biz.DataField: list a code list (the nation, education-level and occupation
 * lists read from the XML files beside the DLL, or the built-in id types), or look one entry up
 * by its code.
 */
using System;
using System.Collections.Generic;
using TelleRio.Biz.DataField;
using TelleRio.Infrastructure.DataType;

namespace BackEnd
{
    internal static partial class Program
    {
        private static int CodeList(string[] args)
        {
            string code = args.Length > 1 ? args[1] : null;
            switch (args[0])
            {
                case "nation": return PrintCodes(code == null ? ChineseNation.GetNationList() : new List<ChineseNation> { ChineseNation.GetNation(code) }, x => x.Code, x => x.Name);
                case "education": return PrintCodes(code == null ? EducationLevel.GetEducationLevelList() : new List<EducationLevel> { EducationLevel.GetEducationLevel(int.Parse(code)) }, x => x.Id, x => x.Name);
                case "occupation": return PrintCodes(code == null ? Occupation.GetOccupationList() : new List<Occupation> { Occupation.GetOccupation(code) }, x => x.Code, x => x.Name);
                case "idtype": return PrintCodes(code == null ? IdType.GetIdTypeList() : new List<IdType> { IdType.GetIdType(int.Parse(code)) }, x => x.Code, x => x.Name);
                default: throw new ArgumentException("unknown list " + args[0]);
            }
        }

        private static int PrintCodes<T>(List<T> items, Func<T, object> code, Func<T, Language> name)
        {
            foreach (T item in items)
            {
                Console.WriteLine("{0}\t{1}\t{2}", code(item), name(item)[LanguageFamily.Zh.Code], name(item)[LanguageFamily.En.Code]);
            }
            return 0;
        }
    }
}
