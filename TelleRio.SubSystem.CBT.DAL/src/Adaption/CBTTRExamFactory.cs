/*
 * Converts exam records in both directions between the data-layer entity CBT_TR_EXAM and the
 * TRExam object, copying the same seven values positionally into the target constructor. Each
 * single-item conversion returns null for a null input, and the list conversion calls the
 * single-item one per element.
 */
namespace TelleRio.SubSystem.CBT.DAL.Adaption
{
    using TelleRio.Biz.DataField;
    using TelleRio.SubSystem.CBT.DAL.Entity;
    using TelleRio.SubSystem.CBT.TestingRun.Exam;
    using System.Collections.Generic;

    public class CBTTRExamFactory
    {        
        public static TRExam MakeTRExamFromEntity(CBT_TR_EXAM entity_Exam)
        {
            if (entity_Exam == null)
            {
                return null;
            }
            else
            {
                // The stored integer USING_STATE is cast to UsingState.UsingStateValue with no
                // range check, so any number in the column becomes an enum value as it is.
                return new TRExam(entity_Exam.SID,
                        entity_Exam.CREATE_TIME,
                        entity_Exam.NAME,
                        entity_Exam.CODE,
                        entity_Exam.ICON_DATA_NAME,
                        entity_Exam.AUTHOR,
                        (UsingState.UsingStateValue)entity_Exam.USING_STATE);
            }
        }

        public static TRExamList MakeTRExamsFromEntities(IEnumerable<CBT_TR_EXAM> entity_Exams)
        {
            TRExamList result = new TRExamList();
            foreach (var entity_Exam in entity_Exams)
            {
                // A null entity in the sequence adds a null item to the list, and a null sequence
                // throws when the foreach starts.
                result.Add( MakeTRExamFromEntity(entity_Exam));
            }
            return result;
        }

        /// <summary>
        /// 转换TRExam成为CBT_TR_EXAM;
        /// </summary>
        /// <param name="exam">TRExam</param>
        /// <returns>CBT_TR_EXAM</returns>
        public static CBT_TR_EXAM MakeEntityFromTRExam(TRExam exam)
        {
            // Casting to object makes this a plain reference null test, bypassing any == operator
            // that TRExam may define.
            if ((object)exam == null)
            {
                return null;
            }
            else
            {
                return new CBT_TR_EXAM(exam.SID,
                        exam.CreateTime,
                        exam.Name,
                        exam.Code,
                        exam.IconDataName,
                        exam.Author,
                        exam.GetUsingStateValue());
            }
        }

    }

}
