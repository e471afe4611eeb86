/*
 * Reads the embedded resources of the resource assembly by assessment code: the instruction and
 * requirement texts, an image and the XML documents. It also checks that an unknown code fails.
 */
using System;
using System.Xml;
using Xunit;

namespace TALVEVEX.WELSAVIO.CBT.Resource.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void ReadsTheResourcesOfAnAssessmentByCode()
        {
            Assert.StartsWith("作答说明", WELSAVIOEmbeddedResource.GetBizAssessmentInstruction("01"));
            Assert.StartsWith("作答要求", WELSAVIOEmbeddedResource.GetBizAssessmentRequirement("01"));
            using (var image = WELSAVIOEmbeddedResource.GetBizAssessmentIR("01"))
                Assert.Equal(64, image.Width);
        }

        [Fact]
        public void MetadataAndAttrValProfileAreXmlAndReachableByRelativePath()
        {
            var doc = new XmlDocument();
            doc.LoadXml(WELSAVIOEmbeddedResource.GetBizMetadataContent());
            Assert.Equal("01", doc.SelectSingleNode("/NCRETRBizMetadata/AssessmentBizMetadatas/NCRETRAssessmentBizMetadata/@Code").Value);
            // The dedicated profile getter and GetString with the relative resource path return
            // the same text.
            Assert.Equal(WELSAVIOEmbeddedResource.GetBizAssessmentAttrValProfile(),
                WELSAVIOEmbeddedResource.GetString("Setting.Biz.AttrVal.ASMT_ATTRVAL_PROF_WELSAVIO.xml"));
        }

        [Fact]
        public void UnknownCodeHasNoResource()
        {
            // For the unknown code "99", the instruction getter throws ArgumentNullException. The
            // image getter throws some ArgumentException; ThrowsAny also accepts derived types.
            Assert.Throws<ArgumentNullException>(() => WELSAVIOEmbeddedResource.GetBizAssessmentInstruction("99"));
            Assert.ThrowsAny<ArgumentException>(() => WELSAVIOEmbeddedResource.GetBizAssessmentIR("99"));
        }
    }
}
