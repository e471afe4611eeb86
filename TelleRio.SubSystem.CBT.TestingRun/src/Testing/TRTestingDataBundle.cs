/*
 * Converts an in-progress testing (TRTesting) to a flat bundle and back, singly or over a
 * sequence. The exam is kept only as ExamSID on the way out. On the way back it is turned into an
 * exam object only when an ITRExamSource is supplied. The effective time range is split into its
 * Begin and End for the TRTesting constructor. AttrVals is assigned separately after construction.
 */
using System;
using System.Collections.Generic;
using TelleRio.Biz.DataField;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.TestingRun.Exam;


namespace TelleRio.SubSystem.CBT.TestingRun.Testing
{
    //运行中考场数据包类
    public class TRTestingDataBundle
    {
        public string SID;
        public DateTime CreateTime;
        public string Name;
        public string Code;
        public string AttrVals; //属性集值
        public UsingState.UsingStateValue UsingState;
        public DateTimeRange EffectiveTimeRange;
        /// <summary>
        /// Copied unchanged in both directions.
        /// </summary>
        public int VersionSeq;

        public string ExamSID;

        #region 类型转换
        //从运行中考试类型转换
        public static TRTestingDataBundle FromTestingRunTesting(TRTesting testing)
        {
            // The exam object is reduced to the SID returned by GetExamSID.
            return (new TRTestingDataBundle()
            {
                SID = testing.SID,
                CreateTime = testing.CreateTime,
                Name = testing.Name,
                Code = testing.Code,
                AttrVals = testing.AttrVals,
                UsingState = testing.UsingState,
                EffectiveTimeRange = testing.EffectiveTimeRange,
                VersionSeq = testing.VersionSeq,
                ExamSID = testing.GetExamSID()
            });
        }
        public static List<TRTestingDataBundle> FromTestingRunTestings(IEnumerable<TRTesting> testings)
        {
            List<TRTestingDataBundle> result = new List<TRTestingDataBundle>();
            foreach (TRTesting testing in testings)
            {
                result.Add(FromTestingRunTesting(testing));
            }
            return result;
        }

        //转换为运行中考场类型
        public static TRTesting ToTRTesting(TRTestingDataBundle dataBundle,
            ITRExamSource trExamSource = null)
        {
            // The constructor receives every field except AttrVals and the exam, which are set on
            // the new object afterwards.
            TRTesting result = new TRTesting(
                dataBundle.SID,
                dataBundle.CreateTime,
                dataBundle.Name,
                dataBundle.Code,
                dataBundle.UsingState,
                dataBundle.EffectiveTimeRange.Begin,
                dataBundle.EffectiveTimeRange.End,
                dataBundle.VersionSeq);

            result.AttrVals = dataBundle.AttrVals;

            // Without a source, Exam is not assigned and ExamSID is not stored on the result, so
            // that link is absent from the returned TRTesting.
            if (trExamSource != null)
            {
                result.Exam = trExamSource.GetTestingRunExamBySID(dataBundle.ExamSID);
            }

            return result;
        }
        public static TRTestingList ToTRTestings(IEnumerable<TRTestingDataBundle> dataBundles,
            ITRExamSource trExamSource = null)
        {
            // Each bundle is converted in input order with the same optional exam source, so a
            // null source leaves every result without its exam.
            TRTestingList result = new TRTestingList();

            foreach (TRTestingDataBundle trTestingDataBundle in dataBundles)
            {
                result.Add(ToTRTesting(trTestingDataBundle, trExamSource));
            }

            return result;
        }
        #endregion
    }
}
