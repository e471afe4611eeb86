/*
 * Builds the paper tree a review user can choose from, and records the chosen paper in the review
 * context. LoadRVPapers queries the DAO from the injected factory and nests domains, then
 * libraries, then papers. ChooseRVPaper then replaces the context's paper and assessment.
 */
using System.Diagnostics;

using TelleRio.Infrastructure.DataType;
using TelleRio.Support.Functions;
using TelleRio.Support.OS;
using TelleRio.Support.Specification;
using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.SubSystem.CBT.TestingRun.Candidate;
using TelleRio.SubSystem.CBT.Review.BLL.Service;
using ICBTRVDAOFactory = TelleRio.SubSystem.CBT.Review.DAL.DAO.Inf.ICBTRVDAOFactory;
using ICBTRVQBDAO = TelleRio.SubSystem.CBT.Review.DAL.DAO.Inf.ICBTRVQBDAO;
using TelleRio.SubSystem.CBT.Review.Model;

namespace TelleRio.SubSystem.CBT.Review.BLL.Service
{
    public class RVPaperChooseBLLService
    {
        /// <summary>
        /// Supplied by the constructor; GetRVQBDAO asks it for a DAO whenever one is needed.
        /// </summary>
        private ICBTRVDAOFactory cbtRVDAOFactory;

        public RVPaperChooseBLLService(ICBTRVDAOFactory cbtRVDAOFactory)
        {
            this.cbtRVDAOFactory = cbtRVDAOFactory;
        }
        #region DAO

        protected ICBTRVQBDAO GetRVQBDAO()
        {
            return cbtRVDAOFactory.GetCBTRVQBDAO();
        }
        #endregion

        #region Method of Paper

        public RVObjectFolderList<RVPaper> LoadRVPapers(string qbuserSID)
        {
            RVObjectFolderList<RVPaper> rvFolders = new RVObjectFolderList<RVPaper>();
            ICBTRVQBDAO cbtRVQBDAO = GetRVQBDAO();

            BasicInfoList qbDomains = cbtRVQBDAO.LoadQBDomainsByUserSID(qbuserSID);
            // Each domain becomes a top-level folder and is added before its libraries load, so a
            // domain with no libraries still shows as an empty folder.
            foreach (BasicInfo qbDomain in qbDomains)
            {
                RVObjectFolder<RVPaper> rvFolder1 = new RVObjectFolder<RVPaper>(qbDomain, null);

                rvFolders.Add(rvFolder1);

                BasicInfoList qbLibs = cbtRVQBDAO.LoadQBLibsByUserSID(qbuserSID, qbDomain.ID);
                // If the user has no libraries of their own in this domain, every library of the
                // domain is listed instead.
                if (qbLibs.Count == 0)//维护时，没有libs；则全部afs
                {
                    qbLibs = cbtRVQBDAO.LoadQBLibsByDomainSID(qbDomain.ID);
                }
                foreach (BasicInfo qbLib in qbLibs)
                {
                    RVObjectFolder<RVPaper> rvFolder2 = new RVObjectFolder<RVPaper>(qbLib, null);
                    rvFolder1.ChildFolders.Add(rvFolder2);

                    BasicInfoList qbPapers = cbtRVQBDAO.LoadQBPapersByLibSID(qbLib.ID, qbDomain.ID);
                    foreach (BasicInfo qbPaper in qbPapers)
                    {
                        // Each paper is paired with its library and domain, plus a div value and
                        // MK paper SID formatted for the current review user.
                        RVPaper rvPaper = new RVPaper(qbPaper, qbLib, qbDomain, RVPaper.FormatQBDivVal(qbPaper, RVContext.GetValidCurrent().GetValidRVUser()), RVPaper.FormatMKPaperSID(qbPaper, RVContext.GetValidCurrent().GetValidRVUser()));
                        rvFolder2.ChildObjects.Add(rvPaper);
                    }
                }
            }

            return rvFolders;
        }

        public void ChooseRVPaper(RVPaper rvPaper)
        {
            Debug.Assert(rvPaper != null);

            // Overwrites any previously chosen paper and assessment in the current review context.
            RVContext.Current.RVPaper = rvPaper;//送入上下文新的PaperObject
            RVContext.Current.RVAssessment = new RVAssessment(rvPaper.GetName());//任务名称也定为试卷名称
        }
        #endregion




    }
}
