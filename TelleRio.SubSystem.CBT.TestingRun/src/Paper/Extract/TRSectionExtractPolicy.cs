/*
 * One section's extraction rule for XML storage: which section it refers to, which PIGs the filter
 * keeps, how they are picked, plus an optional description and an optional binding name. The
 * parameterless constructor, used by XmlSerializer, leaves every reference null and the pick mode
 * at the enum's default.
 */
#region Using Namespaces

using System;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.Struct.Section.Refer;

#endregion

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    [XmlType]
    public class TRSectionExtractPolicy
    {
        #region Public Constructors

        public TRSectionExtractPolicy()
        {
        }

        public TRSectionExtractPolicy(SectionStructReferBase sectionRefer,
            TRSectionPIGFilterBase sectionPIGFilter,
            TRSectionPIGPickMode sectionPIGPickMode)
        {
            SectionRefer = sectionRefer;
            SectionPIGFilter = sectionPIGFilter;
            SectionPIGPickMode = sectionPIGPickMode;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// 描述信息。
        /// </summary>
        [XmlAttribute]
        public String Desc { get { return _desc; } set { _desc = value; } }

        public SectionStructReferBase SectionRefer { get { return _sectionRefer; } set { _sectionRefer = value; } }

        public TRSectionPIGFilterBase SectionPIGFilter { get { return _sectionPIGFilter; } set { _sectionPIGFilter = value; } }

        public TRSectionPIGPickMode SectionPIGPickMode { get { return _sectionPIGPickMode; } set { _sectionPIGPickMode = value; } }

        public String SectionPIGPickBindingName
        {
            get { return _sectionPIGPickCncName; }
            set { _sectionPIGPickCncName = value; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Clearing sets null rather than empty, so EqualsSPIGPBindingName(null) then returns true.
        /// </summary>
        public void ClearSPIGPBindingName()
        {
            SectionPIGPickBindingName = null;
        }

        /// <summary>
        /// Null, empty and whitespace-only names all count as no binding.
        /// </summary>
        public Boolean ExistsSPIGPBindingName()
        {
            return (!String.IsNullOrWhiteSpace(SectionPIGPickBindingName));
        }

        /// <summary>
        /// 与传入的绑定名称相同吗？
        /// </summary>
        /// <param name="bindingName"></param>
        /// <returns></returns>
        public Boolean EqualsSPIGPBindingName(String bindingName)
        {
            // Compares ordinally and case-sensitively; two nulls are equal, so a cleared name
            // matches a null argument even though ExistsSPIGPBindingName reports no binding.
            return (String.Equals(SectionPIGPickBindingName, bindingName));
        }

        #endregion Public Methods

        #region Private Fields

        private String _desc;
        private SectionStructReferBase _sectionRefer;
        private TRSectionPIGFilterBase _sectionPIGFilter;
        private TRSectionPIGPickMode _sectionPIGPickMode;
        private String _sectionPIGPickCncName;

        #endregion Private Fields
    }
}
