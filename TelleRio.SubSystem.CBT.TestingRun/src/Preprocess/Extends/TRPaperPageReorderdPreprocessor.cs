/*
 * A preprocessor that reorders a paper's page bundles. Without a usable prior result, it derives
 * the order from the section structures. With one, it reuses the comma-separated bundle SID order
 * saved there, so a rerun reproduces the earlier layout. It then empties the paper's bundles,
 * re-adds them in that order and returns a result holding the order joined by commas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Page.Binding;
using TelleRio.Biz.Model.Paper.Page.Set;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Preprocessor;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;

namespace TelleRio.SubSystem.CBT.TestingRun.Preprocess.Extends
{
    /// <summary>
    /// 试卷预处理器 - 试卷页面重排列预处理器：页面组跟随（结构预处理后的）部分顺序排列；
    /// 有先前结果时按其保存的页面组顺序重排。
    /// </summary>
    public class TRPaperPageReorderdPreprocessor : TRPaperPreprocessorBase
    {
        public override TRPaperPreprocessorResultBase Preprocessing(string assessmentSID, TRPaper paper, TRPaperPreprocessorResultBase priorPreprocessorResult)
        {
            PrintPreprocessing();

            TRPaperPageReorderdPreprocessorResult priorPreprocessorResult2 = priorPreprocessorResult as TRPaperPageReorderdPreprocessorResult;
            // Copies the bundles first, because DeletePageBundles below clears them from the paper
            // before they are re-added.
            List<PageBundle> pageBundles = new List<PageBundle>(paper.PaperPage.EnumPageBundles());
            // A prior result of another type, or one with empty content, falls back to building a
            // fresh order.
            List<string> order = (priorPreprocessorResult2 != null && !string.IsNullOrEmpty(priorPreprocessorResult2.Content))
                ? new List<string>(priorPreprocessorResult2.Content.Split(','))
                : BuildPageBundleOrder(paper, pageBundles);

            paper.PaperPage.DeletePageBundles();
            foreach (string pageBundleSID in order)
            {
                paper.PaperPage.AddPages(pageBundles.Find(b => b.GetSID() == pageBundleSID));
            }
            return new TRPaperPageReorderdPreprocessorResult(GetFamily().Code, string.Join(",", order));
        }

        /// <summary>
        /// 按页面组首个可定位页面所属部分的序号稳定排序；定位不到部分的页面组随其前一页面组。
        /// </summary>
        protected List<string> BuildPageBundleOrder(TRPaper paper, List<PageBundle> pageBundles)
        {
            SectionStructList sectionStructs = paper.PaperStruct.GetAllSectionStructs();
            IPageSet pageSet = paper.PaperPage.GetPageSet();
            List<int> keys = new List<int>();
            // A bundle with no page mapped to a section inherits the previous bundle's key.
            // Leading bundles of that kind get -1 and sort before every section.
            int lastKey = -1;
            foreach (PageBundle pageBundle in pageBundles)
            {
                int key = lastKey;
                foreach (PageBase page in pageBundle.EnumPages())
                {
                    SectionStruct sectionStruct = null;
                    // Lookup errors are swallowed, so a page that cannot be mapped is treated like
                    // one without a section and the next page is tried.
                    try
                    {
                        sectionStruct = paper.PaperRelation.SectionPageRelation.GetSectionStruct(page.GetSID(), sectionStructs, pageSet);
                    }
                    catch (System.Exception)
                    {
                    }
                    if (sectionStruct != null)
                    {
                        key = sectionStructs.IndexOf(sectionStruct);
                        break;
                    }
                }
                keys.Add(key);
                lastKey = key;
            }
            // OrderBy is stable, so bundles with equal keys keep their original order. For
            // example, bundles B1 in section 1, B2 unmapped and B3 in section 0 get keys 1, 1 and
            // 0, giving the order B3, B1, B2.
            return pageBundles.Select((b, i) => new { SID = b.GetSID(), Key = keys[i] })
                .OrderBy(x => x.Key).Select(x => x.SID).ToList();
        }
    }
}
