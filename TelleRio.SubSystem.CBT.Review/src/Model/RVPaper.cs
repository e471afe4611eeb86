/*
 * Groups a review paper's question-bank domain, library and paper info with two per-user
 * identifiers. It derives the ID, name and package file name from the paper info.
 */
using TelleRio.SubSystem.CBT.Model.TestingRun.Inner;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.Review.Model
{
    public class RVPaper
    {
        public BasicInfo QBDomainInfo;
        public BasicInfo QBLibInfo;
        public BasicInfo QBPaperInfo;
        public string QBDivVal;
        public string MKPaperSID;

        /// <summary>
        /// Combines the paper name and username, e.g. paper "P1" and user "u01" give
        /// "rv_tr_P1_u01". It throws if either argument is null.
        /// </summary>
        public static string FormatQBDivVal( BasicInfo paperInfo, RVUser rvUser)
        {
            return string.Format("rv_tr_{0}_{1}", paperInfo.Name, rvUser.GetUsername() );
        }
        /// <summary>
        /// Same pattern with an "rv_mk_" prefix, so "P1" and "u01" give "rv_mk_P1_u01".
        /// </summary>
        public static string FormatMKPaperSID( BasicInfo paperInfo, RVUser rvUser )
        {
            return string.Format("rv_mk_{0}_{1}", paperInfo.Name, rvUser.GetUsername() );
        }


        public RVPaper(BasicInfo qbpaperInfo, BasicInfo qblLibInfo, BasicInfo qbdomainInfo, string qbDivVal, string mkPaperSID)
        {
            this.QBPaperInfo = qbpaperInfo;
            this.QBLibInfo = qblLibInfo;
            this.QBDomainInfo = qbdomainInfo;
            this.QBDivVal = qbDivVal;
            this.MKPaperSID = mkPaperSID;
        }

        /// <summary>
        /// Returns null instead of throwing when the paper info is absent.
        /// </summary>
        public string GetSID()
        {
            return QBPaperInfo==null?null:QBPaperInfo.ID;
        }
        public string GetName()
        {
            return QBPaperInfo == null ? null : QBPaperInfo.Name;
        }
        public string GetPackageV2FileName()
        {
            // A null name concatenates as empty, giving just ".db".
            return this.GetName()+".db";
        }
        public string GetPackageV2Password()
        {
            return null;
        }
        public BasicInfo GetTRPaperInfo()
        {
            return QBPaperInfo;
        }
        public string GetMKPaperSID()
        {
            return MKPaperSID;
        }
    }
}
