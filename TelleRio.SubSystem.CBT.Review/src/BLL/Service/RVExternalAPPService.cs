/*
 * Gathers the external application families that a set of items needs and runs environment actions
 * on their handlers. File-operations interactions are pulled from every item, and their external
 * interaction family codes are mapped through the registry to application families. The resulting
 * list keeps one family per code. That list is then the input for the init, reset, final and
 * document-path methods, each of which walks it in order and calls the matching handler action.
 */
using System.Collections.Generic;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.External.Application;

namespace TelleRio.SubSystem.CBT.Review.BLL.Service
{
    public class RVExternalAPPService
    {
        #region 函数：GetExternalAPPFamiliesByItems(获取题目使用的外部交互应用家族对象的集合)

        /// <summary>
        /// 获得指定条目中指定类型的交互
        /// </summary>
        private static List<T> GetInteractionsByItems<T>(IEnumerable<Item> items) where T : Interaction
        {
            // Results are appended item by item, so interactions keep the order of the items and
            // the order GetInteractionsByType gives within each item; an empty sequence gives an
            // empty list.
            List<T> returnInteractions = new List<T>();
            foreach (Item item in items)
            {
                returnInteractions.AddRange(item.GetInteractionsByType<T>());
            }
            return returnInteractions;
        }

        public ExternalAPPFamilyList GetExternalAPPFamiliesByItems(IEnumerable<Item> items)
        {
            List<FileOperationsInteraction> interactions = GetInteractionsByItems<FileOperationsInteraction>(items);

            ExternalAPPFamilyList returnEAFamilyList = new ExternalAPPFamilyList();
            List<ExternalAPPFamily> eafamilies;

            foreach (FileOperationsInteraction interaction in interactions)
            {
                eafamilies = ExternalInteractionAPPFamilyRegistry.GetEAFsByEIFCodes(interaction.GetDistinctEIFCodesByAll());

                foreach (ExternalAPPFamily eaf in eafamilies)
                {
                    // Deduplicates by family code: if two interactions map to the same code, only
                    // the first family object returned for it is kept.
                    if (!returnEAFamilyList.ExistsByEAFCode(eaf.Code))
                    {
                        returnEAFamilyList.Add(eaf);
                    }
                }
            }
            return returnEAFamilyList;
        }

        #endregion

        #region 函数：ResetExternalAPPEnvironment(重置运行条目用到的外部交互应用的环境)

        public void ResetExternalAPPEnvironment(ExternalAPPFamilyList eafs)
        {
            foreach (ExternalAPPFamily eaf in eafs)
            {
                // Families with no handler are skipped silently, so a list made only of such
                // families makes this call do nothing.
                if (eaf.EAHandler == null)
                    continue;

                eaf.EAHandler.ResetAPPEnvironment();
            }
        }
        
        #endregion

        #region 函数：InitExternalAPPEnvironment(初始化运行条目用到的外部交互应用的环境)

        public void InitExternalAPPEnvironment(ExternalAPPFamilyList eafs)
        {
            foreach (ExternalAPPFamily eaf in eafs)
            {
                if (eaf.EAHandler == null)
                    continue;

                eaf.EAHandler.InitAPPEnvironment();
            }
        }

        #endregion

        #region 函数：FinalExternalAPPEnvironment(在卸载框架PageFrame时，清理运行条目用到的外部交互应用的环境)

        public void FinalExternalAPPEnvironment(ExternalAPPFamilyList eafs)
        {
            foreach (ExternalAPPFamily eaf in eafs)
            {
                if (eaf.EAHandler == null)
                    continue;

                eaf.EAHandler.FinalAPPEnvironment();
            }
        }

        #endregion

        #region 函数：ModifyExternalAPPDocPath(修改运行条目中用到的外部交互应用预期执行的文件的路径)

        public void ModifyExternalAPPDocPath(ExternalAPPFamilyList eafs, string dirPath)
        {
            string failureMessage;

            foreach (ExternalAPPFamily eaf in eafs)
            {
                if (eaf.EAHandler == null)
                    continue;

                failureMessage = null;

                // The loop goes on to the next family whatever message the handler reports,
                // passing the same dirPath to each handler.
                eaf.EAHandler.ModifyAPPDocPath(dirPath, out failureMessage);
            }
        }

        #endregion
    }
}
