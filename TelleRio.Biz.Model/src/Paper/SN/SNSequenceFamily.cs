/*
 * Registers the numbering styles used for sequence numbers and builds sequence objects from them
 * by reflection. The static constructor adds eight families, with codes 01 to 08, to the shared
 * SequenceFamily.Familys registry and also to Decorates. MakeSequence creates an instance from a
 * family's assembly name and type name. MakeDecoratableIntSequence also sets a suffix when the
 * created type supports one. CleanRegists empties both registries, and the static constructor does
 * not run again to refill them.
 */
using LinqKit;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.SectionPart;
using TelleRio.Support.Functions;

namespace TelleRio.Biz.Model.Paper.SN
{
    public class SNSequenceFamily : SequenceFamily
    {
        private static SequenceFamilyCollection decorates = null;
        public static SequenceFamilyCollection Decorates
        {
            get { return decorates; }
            private set { decorates = value; }
        }

        public SNSequenceFamily() { }

        public SNSequenceFamily(string code, string name, string desc, string typeFullName, string typeAssessmentName)
        {
            this.Code = code;
            this.Name = name;
            this.Desc = desc;
            this.TypeFullName = typeFullName;
            this.TypeAssemblyName = typeAssessmentName;
        }

        /// <summary>
        /// The runtime runs this once, before the first use of this class's static members or its
        /// first instance. Entries in Familys from here exist only after SNSequenceFamily has been
        /// touched.
        /// </summary>
        static SNSequenceFamily()
        {
            // Decorates must be created before the Regist calls below fill it.
            Decorates = new SequenceFamilyCollection();

            // 外观类型
            Familys.Regist(new SequenceFamily("01", "中文数字","一，二，三，四，五...",
                ReflectHelper.GetTypeFullName<ZhNumDecorateSequence>(),
                ReflectHelper.GetTypeAssemblyName<ZhNumDecorateSequence>()));
            // Each family takes a code, a display name, sample output, and the full type name and
            // assembly name used later to create the sequence.
            Familys.Regist(new SequenceFamily("02", "阿拉伯数字", "1，2，3，4，5...",
                ReflectHelper.GetTypeFullName<ArabicNumDecorateSequence>(),
                ReflectHelper.GetTypeAssemblyName<ArabicNumDecorateSequence>()));
            Familys.Regist(new SequenceFamily("03", "圆括号数字", "(1)，(2)，(3)，(4)，(5)...",
                ReflectHelper.GetTypeFullName<YKHArabicNumDecorateSequence>(),
                ReflectHelper.GetTypeAssemblyName<FKHArabicNumDecorateSequence>()));
            Familys.Regist(new SequenceFamily("04", "方括号数字", "[1]，[2]，[3]，[4]，[5]...",
                ReflectHelper.GetTypeFullName<FKHArabicNumDecorateSequence>(),
                ReflectHelper.GetTypeAssemblyName<FKHArabicNumDecorateSequence>()));
            Familys.Regist(new SequenceFamily("05", "大写罗马数字", "I，II，III，IV，I...",
                ReflectHelper.GetTypeFullName<UpperRomanNumDecorateSequence>(),
                ReflectHelper.GetTypeAssemblyName<UpperRomanNumDecorateSequence>()));
            Familys.Regist(new SequenceFamily("06", "小写罗马数字", "i，ii，iii，iv，i...",
                ReflectHelper.GetTypeFullName<LowerRomanNumDecorateSequence>(),
                ReflectHelper.GetTypeAssemblyName<LowerRomanNumDecorateSequence>()));
            Familys.Regist(new SequenceFamily("07", "圆括号小写罗马数字", "(i)，(ii)，(iii)，(iv)，(i)...",
                ReflectHelper.GetTypeFullName<YKHLowerRomanNumDecorateSequence>(),
                ReflectHelper.GetTypeAssemblyName<YKHLowerRomanNumDecorateSequence>()));
            Familys.Regist(new SequenceFamily("08", "方括号小写罗马数字", "[i]，[ii]，[iii]，[iv]，[i]...",
                ReflectHelper.GetTypeFullName<FKHLowerRomanNumDecorateSequence>(),
                ReflectHelper.GetTypeAssemblyName<FKHLowerRomanNumDecorateSequence>()));

            // The indexer looks families up by code, so they must already be registered above.
            Decorates.Regist(Familys["01"]);
            Decorates.Regist(Familys["02"]);
            Decorates.Regist(Familys["03"]);
            Decorates.Regist(Familys["04"]);
            Decorates.Regist(Familys["05"]);
            Decorates.Regist(Familys["06"]);
            Decorates.Regist(Familys["07"]);
            Decorates.Regist(Familys["08"]);
        }

        public static SequenceBase MakeSequence(SequenceFamily sequenceFamily)
        {
            // InstanceHelper creates the type named by the family and returns it as a
            // SequenceBase.
            return InstanceHelper.Create<SequenceBase>(sequenceFamily.TypeAssemblyName, sequenceFamily.TypeFullName);
        }

        public static DecoratableIntSequence MakeDecoratableIntSequence(SequenceFamily sequenceFamily, string suffix)
        {
            SequenceBase sequence = MakeSequence(sequenceFamily);
            // Returns null when the created type is not a DecoratableIntSequence. Otherwise the
            // suffix is stored on the new instance.
            if (sequence is DecoratableIntSequence)
            {
                DecoratableIntSequence decoratableIntSequence = sequence as DecoratableIntSequence;
                decoratableIntSequence.Suffix = suffix;
                return decoratableIntSequence;
            }
            else return null;
        }

        /// <summary>
        /// Clears both registries. Because the static constructor will not rerun, the eight
        /// families return only if calling code registers them again.
        /// </summary>
        public static void CleanRegists()
        {
            SequenceFamily.Familys.Clear();
            Decorates.Clear();
        }
    }


}
