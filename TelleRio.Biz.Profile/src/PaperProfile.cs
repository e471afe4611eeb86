/*
 * Loads and saves a TransferPaper as XML text, from or to a file, a text reader or writer, or a
 * string. The file and stream methods only move text through the ProfileBase helpers and delegate
 * to LoadFromString or SaveToString. Those two chain the PFPaper conversion with its serializer.
 * Loading needs an item source because the item pool is rebuilt from it.
 */
using System.IO;
using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Item.Source;
using Paper_ = TelleRio.Biz.Profile.Entity.Paper.PFPaper;
using PaperItem_ = TelleRio.Biz.Profile.Entity.Paper.Item.PFItemPool;

namespace TelleRio.Biz.Profile {
    public class PaperProfile : ProfileBase {
        public PaperProfile() {
        }



        #region 文件

        /// <summary>
        /// Reads the whole text first, then converts it; nothing here catches errors, so read or
        /// parse failures reach the caller.
        /// </summary>
        public TransferPaper LoadFromFile(string filePath, IItemSource itemSource) {
            return LoadFromString(base.ReadFromFile(filePath), itemSource);
        }

        public void SaveToFile(TransferPaper paper, string filePath) {
            base.WriteToFile(this.SaveToString(paper), filePath);
        }

        #endregion


        #region 流

        public TransferPaper LoadFromTextReader(TextReader textReader, IItemSource itemSource) {
            return LoadFromString(base.ReadFromTextReader(textReader), itemSource);
        }

        public void SaveToTextWriter(TransferPaper paper, TextWriter textWriter) {
            base.WriteToTextWriter(this.SaveToString(paper), textWriter);
        }

        #endregion


        #region 字符串

        /// <summary>
        /// Deserialize produces the entity tree, and ToPaper then rebuilds the model with
        /// itemSource.
        /// </summary>
        public TransferPaper LoadFromString(string s, IItemSource itemSource) {
            return Paper_.ToPaper(Paper_.Deserialize(s), itemSource);
        }

        public string SaveToString(TransferPaper paper) {
            return Paper_.Serialize(Paper_.FromPaper(paper));
        }

        #endregion


        #region 问题池

        /// <summary>
        /// Handles the item pool on its own through PFItemPool rather than PFPaper; loading it back
        /// with LoadItemPoolFromString again needs an item source.
        /// </summary>
        public string SaveItemPoolToString(Model.Paper.Item.ItemPool itemPool) {
            return PaperItem_.Serialize(PaperItem_.FromItemPool(itemPool));
        }

        public Model.Paper.Item.ItemPool LoadItemPoolFromString(string s, IItemSource itemSource) {
            return PaperItem_.ToItemPool(PaperItem_.Deserialize(s), itemSource);
        }

        #endregion
    }
}
