/*
 * Names the WELSAVIO_CBT_MANAGERS table and its six columns as compile-time string constants.
 */
namespace TALVEVEX.WELSAVIO.CBT.DAL.Struct
{
    public class TABLE_WELSAVIO_CBT_MANAGERS
    {
        /// <summary>
        /// These are const, so their values are copied into any code that compiles against them,
        /// and changing one needs that code recompiled.
        /// </summary>
        public const string TABLE_NAME = "WELSAVIO_CBT_MANAGERS";

        public const string FIELD_NAME_SID = "SID";
        public const string FIELD_NAME_USERNAME = "USERNAME";
        public const string FIELD_NAME_PASSWORD = "PASSWORD";
        public const string FIELD_NAME_NAME = "NAME";
        public const string FIELD_NAME_USING_STATE = "USING_STATE";
        public const string FIELD_NAME_ROLE = "ROLE";
    }
}
