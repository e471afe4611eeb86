/*
 * Holds column-name constants for the testing candidates table, so query code can refer to the
 * CANDIDATE and TESTING columns without repeating literal strings.
 */
using System;
using TelleRio.Infrastructure.DataType;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBT.DAL.Struct;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Struct
{
    public class TABLE_WELSAVIO_CBT_TESTING_CANDIDATES
    {
        /// <summary>
        /// 字段候选考生
        /// </summary>
        public const String FIELD_NAME_CANDIDATE = "CANDIDATE";

        /// <summary>
        /// 字段考试时间场次
        /// </summary>
        public const String FIELD_NAME_TESTING = "TESTING";
    }
}
