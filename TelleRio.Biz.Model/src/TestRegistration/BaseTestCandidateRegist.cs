using System;
using TelleRio.Biz.Model.Account;
using TelleRio.Biz.Model.Candidate;

namespace TelleRio.Biz.Model.TestRegistration
{
    /// <summary>
    /// Registration record for one candidate within a BaseTestRegistration; all members are
    /// abstract, so subclasses define the rules behind ExistCandidate and ExistPassport.
    /// </summary>
    public abstract class BaseTestCandidateRegist
    {
        /// <summary>
        /// 返回当前的考生报名记录对应的考试报名记录
        /// </summary>
        /// <returns></returns>
        public abstract BaseTestRegistration GetTestRegistrationRef();

        /// <summary>
        /// 获取对该考生相关信息的描述
        /// </summary>
        /// <returns></returns>
        public abstract BaseTestCandidateRegistInfo GetTestCandidateRegistInfo();

        /// <summary>
        /// 判断考生账户是否存在
        /// </summary>
        /// <param name="candidateAccount">返回与当前考生相同的考生账户</param>
        /// <returns></returns>
        public abstract Boolean ExistCandidate(out BaseAccount candidateAccount);

        /// <summary>
        /// 判断准考证件是否已经存在
        /// </summary>
        /// <param name="passport"></param>
        /// <returns></returns>
        public abstract Boolean ExistPassport(String passport);

        /// <summary>
        /// 创建在该考试中的准考证件
        /// </summary>
        /// <returns></returns>
        public abstract String CreatePassport();

        /// <summary>
        /// Takes a passport string, the same type that CreatePassport returns and ExistPassport
        /// checks.
        /// </summary>
        public abstract BaseCandidate CreateCandidate(string passport);
        
    }
}
