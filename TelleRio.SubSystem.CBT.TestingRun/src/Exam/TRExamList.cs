/*
 * List of TRExam that also satisfies ITRExamCollection, adding count, sort and index helpers over
 * the inherited List members.
 */
using System;
using System.Collections.Generic;

using TelleRio.Infrastructure.DataType;
using TelleRio.Exception;

using TelleRio.SubSystem.CBT.TestingRun.Exam;

namespace TelleRio.SubSystem.CBT.TestingRun.Exam
{
    public class TRExamList :
        List<TRExam>,
        ITRExamCollection
    {
        public TRExamList()
        {
        }

        public TRExamList(IEnumerable<TRExam> collection)
            : base(collection)
        {
        }

        public int GetCount()
        {
            return this.Count;
        }

        public void SortByCode()
        {
            // Ordering comes from TRExam.CompareToCode; List.Sort is not stable, so exams with
            // equal codes may change relative order.
            this.Sort((item1, item2) => item1.CompareToCode(item2.Code));
        }

        public void SortByName()
        {
            this.Sort((item1, item2) => item1.CompareToName(item2.Name));
        }

        public TRExam GetByIndex(int index)
        {
            return this[index];
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException on an empty list; check IsEmpty first.
        /// </summary>
        public TRExam GetFirst()
        {
            return this[0];
        }

        public bool IsEmpty()
        {
            return (this.Count == 0);
        }

        public bool IsOnlyOne()
        {
            return (this.Count == 1);
        }
    }
}
