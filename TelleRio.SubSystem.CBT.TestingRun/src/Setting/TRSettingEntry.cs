/*
 * Describes one setting as name, value and memo strings, plus a list type for groups of them.
 * Values are kept as strings: MakeFromIntValue formats an int with Convert.ToString, so 42 becomes
 * "42", and reading it back as a number is left to the caller.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Setting
{
    public class TRSettingEntry
    {
        public TRSettingEntry()
        {
        }

        /// <summary>
        /// Chains to the empty constructor, which sets nothing, so ParamMemo stays null.
        /// </summary>
        public TRSettingEntry(string paramName, string paramValue):
            this()
        {
            ParamName = paramName;
            ParamValue = paramValue;
        }

        public TRSettingEntry(string paramName, string paramValue, string paramMemo): this()
        {
            ParamName = paramName;
            ParamValue = paramValue;
            ParamMemo = paramMemo;
        }

        public static TRSettingEntry MakeFromStringValue(string paramName, string paramValue)
        {
            return new TRSettingEntry(paramName, paramValue);
        }

        public static TRSettingEntry MakeFromIntValue(string paramName, int paramValue)
        {
            return new TRSettingEntry(paramName, Convert.ToString(paramValue));
        }

        private string _paramName;
        public string ParamName
        {
            get { return _paramName; }
            set { _paramName = value; }
        }

        private string _paramValue;
        public string ParamValue
        {
            get { return _paramValue; }
            set { _paramValue = value; }
        }

        private string _paramMemo;
        public string ParamMemo
        {
            get { return _paramMemo; }
            set { _paramMemo = value; }
        }
    }

    public class TRSettingEntryList : List<TRSettingEntry>
    {
        public TRSettingEntryList()
            : base()
        {
        }

        /// <summary>
        /// Copies the references into a new list, so the entries are shared with the source
        /// collection.
        /// </summary>
        public TRSettingEntryList(IEnumerable<TRSettingEntry> collection)
            : base(collection)
        {
        }
    }
}
