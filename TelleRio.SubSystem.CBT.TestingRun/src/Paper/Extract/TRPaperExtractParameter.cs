/*
 * Pairs a paper SID with per-section extraction results that are parsed from, and written back to,
 * a "key:value," string. The constructor parses the string once. PaperExtractResult rebuilds the
 * string from the dictionary on every read, so changes made to the dictionary appear there.
 */
using System;
using System.Text;
using System.Collections.Generic;
namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract {
    public class TRPaperExtractParameter
    {

        public TRPaperExtractParameter(string paperSid,string paperExtractResult)
        {
            this.PaperSid = paperSid;
            this.Dic_sectionSid_sectionExtractResult = ConvertStringToDictionary(paperExtractResult);
        }
        
        public string PaperSid
        {
            get;
            set;
        }
        

        public string PaperExtractResult
        {
            get {
                return ConvertDictionaryToString(this.Dic_sectionSid_sectionExtractResult);
            }
            
        }

        public Dictionary<string, string> Dic_sectionSid_sectionExtractResult
        {
            get;
            set;
        }

        /// <summary>
        /// Every pair is followed by a comma, including the last one, in dictionary enumeration
        /// order: {"s1":"a","s2":"b"} gives "s1:a,s2:b,". A null dictionary makes the foreach
        /// throw.
        /// </summary>
        private string ConvertDictionaryToString(Dictionary<string,string> dic)
        {
            StringBuilder stb = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in dic)
            {
                stb.AppendFormat("{0}:{1},",pair.Key,pair.Value);
            }
            return stb.ToString();
        }

        /// <summary>
        /// Null or empty input gives an empty dictionary. "s1:a,s2:b," yields two entries, because
        /// the empty piece after the trailing comma is dropped.
        /// </summary>
        private Dictionary<string, string> ConvertStringToDictionary(string data)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(data))
            {
                string[] array = data.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string pair in array)
                {
                    string[] segment = pair.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                    // A repeated section key makes Add throw, and a piece with no value part
                    // throws on segment[1]. A value containing ':' keeps only its first segment.
                    dic.Add(segment[0], segment[1]);
                }
            }
            return dic;
            
        }
    }
}
