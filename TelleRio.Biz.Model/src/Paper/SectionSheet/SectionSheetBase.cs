/*
 * Abstract section sheet that refers to section structures through reference objects rather than
 * holding them. Subclasses supply its identifier, name and reference collection. Each lookup
 * resolves references against a structure collection passed in by the caller, so results depend on
 * that collection. GetSectionStructSIDs skips references that do not resolve, while
 * GetReferSectionStructs asserts that each one does. Equals and GetHashCode keep reference
 * semantics; identifier comparison goes through EqualsSID.
 */
using System;
using System.Diagnostics;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Struct.Section.Refer;

namespace TelleRio.Biz.Model.Paper.SectionSheet
{
    public abstract class SectionSheetBase
    {
        public abstract string GetSID();
        public abstract string GetName();
        public abstract ISectionStructReferCollection GetSectionStructRefers();

        /// <summary>
        /// 获取引用的结构标识列表.
        /// </summary>
        /// <param name="sectionStructs">指定的结构集</param>
        /// <returns>返回引用的结构标识列表</returns>
        public virtual IdentifierList GetSectionStructSIDs(ISectionStructCollection sectionStructs)
        {
            IdentifierList sectionStructSIDs = new IdentifierList();
            SectionStruct tempSectionStruct;
            foreach (ISectionStructRefer sectionStructRefer in GetSectionStructRefers())
            {
                // References that resolve to null are dropped, so the result can be shorter than
                // the reference collection.
                tempSectionStruct = sectionStructRefer.GetReferSectionStruct(sectionStructs);
                if (tempSectionStruct != null)
                {
                    sectionStructSIDs.Add(tempSectionStruct.GetSID());
                }
            }
            return sectionStructSIDs;
        }

        /// <summary>
        /// 获取引用的结构对象列表.
        /// </summary>
        /// <param name="sectionStructs">指定的结构集</param>
        /// <returns>返回引用的结构对象列表</returns>
        public virtual ISectionStructCollection GetReferSectionStructs(ISectionStructCollection sectionStructs)
        {
            SectionStructList refers = new SectionStructList();
            SectionStruct tempSectionStruct;
            foreach (ISectionStructRefer sectionStructRefer in GetSectionStructRefers())
            {
                tempSectionStruct = sectionStructRefer.GetReferSectionStruct(sectionStructs);
                // Unlike GetSectionStructSIDs, an unresolved reference is reported through
                // Trace.Assert instead of being skipped. That assertion stays compiled in any
                // build where TRACE is defined, not only debug builds.
                Trace.Assert(tempSectionStruct != null);
                refers.Add(tempSectionStruct);
            }
            return refers;
        }

        /// <summary>
        /// 获取第一个关联的结构对象.
        /// </summary>
        /// <param name="sectionStructs">指定的结构集</param>
        /// <returns>返回关联的结构对象</returns>
        public virtual SectionStruct GetFirstReferSectionStruct(ISectionStructCollection sectionStructs)
        {
            ISectionStructReferCollection refers = GetSectionStructRefers();
            // Only the first reference is used. A null first reference gives null without looking
            // at sectionStructs.
            ISectionStructRefer refer = refers.GetFirstSectionStructRefer();
            if (refer == null)
            {
                return null;
            }
            return refer.GetReferSectionStruct(sectionStructs);
        }

        /// <summary>
        /// 获取第一个关联的结构标识.
        /// </summary>
        /// <param name="sectionStructs">指定的结构集</param>
        /// <returns>返回关联的结构标识</returns>
        public virtual string GetFirstReferSectionStructSID(ISectionStructCollection sectionStructs)
        {
            SectionStruct sectionStruct = GetFirstReferSectionStruct(sectionStructs);
            // Reads the SID property, whereas GetSectionStructSIDs uses GetSID. A null result
            // covers both a missing first reference and one that does not resolve.
            return sectionStruct != null ? sectionStruct.SID : null;
        }

        /// <summary>
        /// 判断两个标识是否相同.
        /// </summary>
        /// <param name="sectionSheetSID">卷面标识.</param>
        /// <returns>如果相同则返回“真”，否则返回“假”.</returns>
        public virtual bool EqualsSID(string sectionSheetSID)
        {
            return Identifier.EqualSID(GetSID(), sectionSheetSID);
        }

        /// <summary>
        /// These overrides only forward to object, so two sheets with the same identifier are
        /// unequal unless they are the same instance. Use EqualsSID to compare by identifier.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
    }
}
