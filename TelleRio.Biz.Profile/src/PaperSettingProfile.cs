/*
 * Loads and saves a PaperSetting through its XML form. Each load reads the file or reader into a
 * string with helpers inherited from ProfileBase, then runs PFPaperSetting.Deserialize and
 * ToPaperSetting. Each save runs FromPaperSetting and Serialize, then hands the string to the
 * inherited writers, so every path meets in LoadFromString or SaveToString.
 */
using System.IO;

using TelleRio.Biz.Profile;
using TelleRio.Biz.Profile.Entity.Paper.Setting;
using TelleRio.Biz.Model.Paper.Setting;

namespace TelleRio.Biz.Profile
{
    public class PaperSettingProfile : ProfileBase
    {
        public PaperSettingProfile()
        {
        }

        public PaperSetting LoadFromFile(string filePath)
        {
            return LoadFromString(
                ReadFromFile(filePath));
        }

        public void SaveToFile(PaperSetting paperSetting, string filePath)
        {
            WriteToFile(
                SaveToString(paperSetting),
                filePath);
        }

        public PaperSetting LoadFromTextReader(TextReader textReader)
        {
            return LoadFromString(
                ReadFromTextReader(textReader));
        }

        public void SaveToTextWriter(PaperSetting paperSetting, TextWriter textWriter)
        {
            WriteToTextWriter(
                SaveToString(paperSetting),
                textWriter);
        }

        /// <summary>
        /// This is the single point where XML text becomes a model, so a change to the format here
        /// reaches every load path.
        /// </summary>
        public PaperSetting LoadFromString(string s)
        {
            return PFPaperSetting.ToPaperSetting(
                PFPaperSetting.Deserialize(s));
        }

        public string SaveToString(PaperSetting paperSetting)
        {
            return PFPaperSetting.Serialize(
                PFPaperSetting.FromPaperSetting(paperSetting));
        }
    }
}
