/*
 * Turns the pages of an applied assessment paper into CBT_TR_AAP_PAGE entities, one per page. Each
 * entity gets a sequence number from the page's position in the input.
 */
using System;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.TestingRun;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO;
using TelleRio.Biz.Model.LinkList;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Adaption
{
    public class CBTTRAAPPageFactory
    {


        public static CBT_TR_AAP_PAGE MakeEntityFromAAPPage(String applyAssessmentPaper, PageBase page, int pageSeq)
        {
            // Takes the page's SID, the given sequence, the default duration sum from
            // TRDurationSum and null as the last constructor argument.
            return new CBT_TR_AAP_PAGE(applyAssessmentPaper, page.GetSID(), pageSeq, TRDurationSum.DURATION_SUM_VALUE_DEFAULT, null);
        }

 
        public static List<CBT_TR_AAP_PAGE> MakeEntitiesFromAAPPages(String applyAssessmentPaper, IEnumerable<PageBase> pages)
        {
            List<CBT_TR_AAP_PAGE> ages = new List<CBT_TR_AAP_PAGE>();
            int pageSeq = 0;
            // Sequence numbers start at 1 in enumeration order, so three pages get 1, 2 and 3. An
            // empty input gives an empty list.
            foreach (var page in pages)
                ages.Add(MakeEntityFromAAPPage(applyAssessmentPaper, page, ++pageSeq));
            return ages;
        }








    }
}
