/*
 * Decides whether a candidate may sit a testing on a given host. It does this by loading the
 * candidate's host bindings for that testing through a DAO from the factory passed to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp
{
   public class CBTTRCandidateHostBindingService : ITRCandidateHostBindingService
   {
       private ICBTTRDAOFactory testingRunDAOFactory ;

       public CBTTRCandidateHostBindingService(ICBTTRDAOFactory testingRunDAOFactory)
       {
           // Rejecting null here means each later DAO lookup has a factory to call.
           if (testingRunDAOFactory == null) { throw new ArgumentNullException("testingRunDAOFactory"); }
           this.testingRunDAOFactory = testingRunDAOFactory;
       }

       protected ICBTTRCandidateHostBindingDAO GetCBTTestingRunCandidateHostBindingDAO()
       {
           return testingRunDAOFactory.GetCBTTRCandidateHostBindingDAO();
       }

       /// <summary>
       /// Returns true when the candidate has no bound hosts for this testing.
       /// </summary>
       public bool IsCandidateHostUsable(string testingSID, string candidateSID, string testingHostSID)
       {
           ICBTTRCandidateHostBindingDAO dao = GetCBTTestingRunCandidateHostBindingDAO();
           List<string> candidateBindingHosts = dao.LoadCandidateBindingHosts(testingSID, candidateSID);
           // Otherwise true only when testingHostSID is one of the bound hosts, compared as exact
           // strings; for example, bindings {H1, H2} allow H2 but not H3.
           return candidateBindingHosts.Count == 0 || (candidateBindingHosts.Count > 0 && candidateBindingHosts.Contains(testingHostSID));
       }
   }
}
