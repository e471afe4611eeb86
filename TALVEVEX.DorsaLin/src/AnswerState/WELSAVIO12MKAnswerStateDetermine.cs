/*
 * Keeps lists of answer entries that are files or directories: a typed list for answer-state
 * checks and a list of value and type-code pairs for scoring, with ConvertToInteger_EntryValueType
 * mapping File to 0 and Directory to 1.
 */
using System.Collections.Generic;

namespace TALVEVEX.DorsaLin.AnswerState
{
    /// <summary>
    /// 作答状态判别：考生须作答的文件与文件夹
    /// </summary>
    public class WELSAVIO12MKAnswerStateDetermine
    {
        public enum EntryValueType
        {
            File,
            Directory
        }

        public class Entry
        {
            public string Value { get; set; }

            public EntryValueType ValueType { get; set; }
        }

        /// <summary>
        /// Entries are appended in call order with no duplicate check, so adding the same path
        /// twice keeps both.
        /// </summary>
        public List<Entry> Entries { get; } = new List<Entry>();

        public void AddFileEntry(string file)
        {
            Entries.Add(new Entry { Value = file, ValueType = EntryValueType.File });
        }

        public void AddDirectoryEntry(string directory)
        {
            Entries.Add(new Entry { Value = directory, ValueType = EntryValueType.Directory });
        }

        /// <summary>
        /// 文件为0，文件夹为1
        /// </summary>
        public static int ConvertToInteger_EntryValueType(EntryValueType valueType)
        {
            return valueType == EntryValueType.Directory ? 1 : 0;
        }
    }

    /// <summary>
    /// 作答评分判别：各项及其类型(0文件，1文件夹)
    /// </summary>
    public class WELSAVIO12MKAnswerScoringDetermine
    {
        /// <summary>
        /// Each pair is a value and its type code; AddEntry stores the code as given without
        /// checking that it is 0 or 1.
        /// </summary>
        public List<KeyValuePair<string, int>> Entries { get; } = new List<KeyValuePair<string, int>>();

        public void AddEntry(string value, int valueType)
        {
            Entries.Add(new KeyValuePair<string, int>(value, valueType));
        }
    }
}
