/*
 * A plain container pairing a string key and value with a description.
 */
namespace TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer
{
    public class KeyValuePairData
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public string Description { get; set; }
    }
}
