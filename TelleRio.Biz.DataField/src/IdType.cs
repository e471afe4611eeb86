/*
 * An identity-document type with a fixed catalogue built once in the static constructor. Codes 1
 * to 7 each get a Chinese name, and only code 5 also gets an English one. All lookups return the
 * shared catalogue instances. GetIdTypeList hands back the list itself, FilterIdTypeList copies a
 * subset, and GetIdType picks one entry.
 */
using TelleRio.Infrastructure.DataType;
using System.Collections.Generic;
using System.Linq;

namespace TelleRio.Biz.DataField
{
    /// <summary>
    /// 证件类型实体
    /// </summary>
    [System.Serializable]
    public sealed class IdType
    {
        /// <summary>
        /// Filled only by the static constructor, and Code has a private setter, so no other
        /// entries with their own codes can be built outside this class.
        /// </summary>
        private static List<IdType> idTypeList;

        private int _code;
        private Language _name;

        /// <summary>
        /// 编码ID
        /// </summary>
        public int Code
        {
            get { return _code; }
            private set { _code = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public Language Name
        {
            get { return _name; }
            private set { _name = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public IdType()
        {
            // The public constructor leaves Code at 0, which matches no catalogue entry.
            Name = new Language();
        }

        /// <summary>
        /// 获取的默认名称
        /// </summary>
        public string DefaultName
        {
            get
            {
                return GetDefaultName();
            }
        }

        /// <summary>
        /// 获取的默认名称
        /// </summary>
        /// <returns></returns>
        public string GetDefaultName()
        {
            // Every catalogue entry has a Chinese name, so this holds for all seven; only code 5
            // also has English.
            return Name[LanguageFamily.Zh.Code];
        }

        /// <summary>
        /// 获取证件类型列表
        /// </summary>
        /// <returns></returns>
        public static List<IdType> GetIdTypeList()
        {
            return idTypeList;
        }
        /// <summary>
        /// 按编码过滤证件类型列表
        /// </summary>
        /// <param name="codes"></param>
        /// <returns></returns>
        public static List<IdType> FilterIdTypeList(int[] codes)
        {
            List<IdType> result;
            // Keeps the catalogue's order, not the order of codes, skips unknown codes and adds
            // nothing twice for a repeated code: codes {5, 1, 9} give entries 1 then 5.
            result = new List<IdType>();
            result.AddRange(idTypeList.Where(idType => codes.Contains(idType.Code)));
            return result;
        }
        /// <summary>
        /// 获取证件类型
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static IdType GetIdType(int code)
        {
            // Single throws InvalidOperationException for any code outside 1 to 7.
            return idTypeList.Single(idType => idType.Code == code);
        }

        static IdType()
        {
            // One variable is reused for each new instance, and each entry is added right after
            // its fields are set, so the list runs in code order 1 to 7.
            idTypeList = new List<IdType>();
            IdType idType = new IdType();
            idType.Code = 1;
            idType.Name[LanguageFamily.Zh.Code] = "中华人民共和国居民身份证";
            idTypeList.Add(idType);

            idType = new IdType();
            idType.Code = 2;
            idType.Name[LanguageFamily.Zh.Code] = "台湾居民往来大陆通行证";
            idTypeList.Add(idType);

            idType = new IdType();
            idType.Code = 3;
            idType.Name[LanguageFamily.Zh.Code] = "港澳居民来往内地通行证";
            idTypeList.Add(idType);

            idType = new IdType();
            idType.Code = 4;
            idType.Name[LanguageFamily.Zh.Code] = "军人证件";
            idTypeList.Add(idType);

            idType = new IdType();
            idType.Code = 5;
            idType.Name[LanguageFamily.Zh.Code] = "护照";
            idType.Name[LanguageFamily.En.Code] = "Passport";
            idTypeList.Add(idType);

            idType = new IdType();
            idType.Code = 6;
            idType.Name[LanguageFamily.Zh.Code] = "香港身份证";
            idTypeList.Add(idType);

            idType = new IdType();
            idType.Code = 7;
            idType.Name[LanguageFamily.Zh.Code] = "澳门身份证";
            idTypeList.Add(idType);
        }
    }
}
