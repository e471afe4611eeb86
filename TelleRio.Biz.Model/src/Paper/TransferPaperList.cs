/*
 * A list of TransferPaper objects that can be turned into a PaperList holding the same objects.
 */
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper
{
    public class TransferPaperList : List<TransferPaper>
    {
        public TransferPaperList():base() { }
        public TransferPaperList(IEnumerable<TransferPaper> collection)
            : base(collection) { }

        /// <summary>
        /// Each TransferPaper is added as is, in list order, to a new PaperList, which is returned
        /// through IPaperCollection.
        /// </summary>
        public IPaperCollection ToBasePapers()
        {
            PaperList paperList = new PaperList();
            foreach (TransferPaper transferPaper in this)
            {
                paperList.Add(transferPaper);
            }
            return paperList;
        }
    }
}
