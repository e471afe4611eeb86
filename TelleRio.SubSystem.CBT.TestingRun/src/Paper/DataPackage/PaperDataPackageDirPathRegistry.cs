/*
 * A process-wide registry of found paper data package directories, reached through one static
 * instance. Saving first removes any entry whose paper SID matches under Identifier.EqualSID and
 * then appends the new one. Each paper therefore keeps at most one directory and the latest save
 * wins. Lookups use the same comparison, and enumeration yields entries in the order of their
 * latest saves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.DataPackage
{
    /// <summary>
    /// 已找到的试卷数据包目录登记（进程内唯一）：同一试卷后登记的覆盖先登记的。
    /// </summary>
    public class PaperDataPackageDirPathRegistry : IPaperDataPackageDirPathCollection
    {
        private static PaperDataPackageDirPathRegistry _instance = new PaperDataPackageDirPathRegistry();

        private List<PaperDataPackageDirPath> dirPaths = new List<PaperDataPackageDirPath>();

        public static PaperDataPackageDirPathRegistry GetInstance()
        {
            return _instance;
        }

        public void SavePaperPackageDirPath(PaperDataPackageDirPath paperDataPackageDirPath)
        {
            dirPaths.RemoveAll(p => Identifier.EqualSID(p.PaperSID, paperDataPackageDirPath.PaperSID));
            dirPaths.Add(paperDataPackageDirPath);
        }

        public PaperDataPackageDirPath GetPaperDataPackageDirPathByPaperSID(String paperSID)
        {
            // Returns null for a paper SID that was never saved.
            return dirPaths.Find(p => Identifier.EqualSID(p.PaperSID, paperSID));
        }

        public IEnumerator<PaperDataPackageDirPath> GetEnumerator()
        {
            return dirPaths.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
