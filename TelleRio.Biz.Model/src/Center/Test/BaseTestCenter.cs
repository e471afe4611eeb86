/*
 * Serializable abstract contract for a test center that exposes its identifiers, the exam center
 * it refers to and its list of parts.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Center.Test
{
    [Serializable]
    public abstract class BaseTestCenter
    {
        public abstract string GetSID();

        public abstract string GetName();

        public abstract string GetCode();

        public abstract Exam.BaseExamCenter GetCenterRef();

        public abstract List<BaseTestCenterPart> GetCenterParts();
    }
}
