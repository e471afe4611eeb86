/*
 * Result of building a candidate package. It holds only the directory path of the data package
 * that was produced.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Package {
    /// <summary>
    /// 测试考生包构建结果
    /// </summary>
    public class TRCandidatePackageBuildResult {

        public TRCandidatePackageBuildResult() {

        }

        public string DataPackageDirPath {
            get;set;
        }
    }

}
