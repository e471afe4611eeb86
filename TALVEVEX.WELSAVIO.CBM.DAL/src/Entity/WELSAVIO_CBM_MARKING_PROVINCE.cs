/*
 * An entity for a marking province row with CODE and NAME, plus static mappers. One set of mappers
 * turns IDataReader rows into entities, and the other converts between the entity and the Province
 * and ProvinceList models. The reader mappers advance the reader themselves. The model mappers
 * return null for null input.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;

using TelleRio.Biz.DataField;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Entity
{
    public class WELSAVIO_CBM_MARKING_PROVINCE
    {
        public WELSAVIO_CBM_MARKING_PROVINCE()
        {
        }

        public WELSAVIO_CBM_MARKING_PROVINCE(string code, string name)
            : this()
        {
            this.CODE = code;
            this.NAME = name;
        }

        public static WELSAVIO_CBM_MARKING_PROVINCE ReadFromDataReader(IDataReader reader)
        {
            // The reader must already be on a row, because columns are read by name and converted
            // with SQLValue.GetString.
            WELSAVIO_CBM_MARKING_PROVINCE entity = new WELSAVIO_CBM_MARKING_PROVINCE()
            {
                CODE = SQLValue.GetString(reader["CODE"]),
                NAME = SQLValue.GetString(reader["NAME"])
            };
            return entity;
        }

        public static WELSAVIO_CBM_MARKING_PROVINCE MakeFromDataReader(IDataReader reader)
        {
            // The reader is advanced once. An empty result gives null, and any rows after the
            // first are left unread.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        public static List<WELSAVIO_CBM_MARKING_PROVINCE> MakeAllFromDataReader(IDataReader reader)
        {
            List<WELSAVIO_CBM_MARKING_PROVINCE> list = new List<WELSAVIO_CBM_MARKING_PROVINCE>();
            // Reading continues to the end of the result, so no rows gives an empty list, never
            // null.
            while (reader.Read())
            {
                list.Add(ReadFromDataReader(reader));
            }
            return list;
        }

        public virtual string CODE { get; set; }

        public virtual string NAME { get; set; }

        public static Province MakeMarkingProvinceFromEntity(WELSAVIO_CBM_MARKING_PROVINCE entity_MarkingProvince)
        {
            if (entity_MarkingProvince == null)
            {
                return null;
            }
            return Province.MakeWithZh(entity_MarkingProvince.CODE, entity_MarkingProvince.NAME);
        }

        public static ProvinceList MakeMarkingProvincesFromEntities(IEnumerable<WELSAVIO_CBM_MARKING_PROVINCE> entity_MarkingProvinces)
        {
            if (entity_MarkingProvinces == null)
            {
                return null;
            }
            ProvinceList list = new ProvinceList();
            foreach (WELSAVIO_CBM_MARKING_PROVINCE entity_MarkingProvince in entity_MarkingProvinces)
            {
                // A null element in the input is mapped to null and still passed to AddProvince.
                list.AddProvince(MakeMarkingProvinceFromEntity(entity_MarkingProvince));
            }
            return list;
        }

        public static WELSAVIO_CBM_MARKING_PROVINCE MakeEntityFromMarkingProvince(Province province)
        {
            // Casting to object makes this a reference null check, bypassing any == operator that
            // Province may overload.
            if ((object)province == null)
            {
                return null;
            }
            // The name comes from GetNameWithZh, which pairs with the MakeWithZh call used when
            // mapping back to a Province.
            return new WELSAVIO_CBM_MARKING_PROVINCE(province.Code, Province.GetNameWithZh(province));
        }
    }
}
