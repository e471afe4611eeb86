/*
 * Checks saving an assessment to a file and loading it back, writing and reading profile text
 * under DES, decrypting the encrypted files of a folder, and the XML serializer. xUnit builds a
 * new instance for each test, so each test gets its own temporary folder. The constructor creates
 * the folder and Dispose deletes it, so files from one test never reach another.
 */
using System;
using System.IO;
using System.Linq;
using TelleRio.Biz.Model.Assessment;
using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Profile.Entity;
using TelleRio.Support.Functions;
using Xunit;

namespace TelleRio.Biz.Profile.Tests
{
    public class ProfileTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pf_" + Guid.NewGuid().ToString("N"));

        public ProfileTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { FileHelper.DeleteDir(dir); }

        private string PathOf(string name) { return Path.Combine(dir, name); }

        [Fact]
        public void AssessmentIsSavedToFileAndLoadedBack()
        {
            var assessment = new TransferAssessment("a1", "计算机基础", "A01", "tip=5");
            // The papers carry only a SID. The loaded assessment must list them in order and find
            // one of them by SID.
            assessment.Papers.Add(TransferPaper.MakeWithSID("p1"));
            assessment.Papers.Add(TransferPaper.MakeWithSID("p2"));

            ProfileFacade.SaveAssessmentToFile(PathOf("assessment.xml"), assessment);
            TransferAssessment back = ProfileFacade.LoadAssessmentFromFile(PathOf("assessment.xml"));

            Assert.Equal(new[] { "a1", "计算机基础", "A01", "tip=5" }, new[] { back.SID, back.Name, back.Code, back.AttrVals });
            Assert.Equal(new[] { "p1", "p2" }, back.GetPapers().Select(p => p.GetSID()));
            Assert.Equal("p2", back.GetPapers().GetBySID("p2").GetSID());
        }

        [Fact]
        public void ProfileTextIsProtectedWithDes()
        {
            string xml = ProfileFacade.SaveAssessmentToString(new TransferAssessment("a1", "名称", "A01", null));
            ProfileFileHelper.WriteToFileFromStringWithEncryptDES(xml, PathOf("a.xml_cryp"), "12345678", "abcdefgh");

            // The written file must not contain the plain SID. Reading it with the same two
            // strings must return the exact text. Changing the first string must make reading fail
            // with some exception.
            Assert.DoesNotContain("a1", File.ReadAllText(PathOf("a.xml_cryp")));
            Assert.Equal(xml, ProfileFileHelper.ReadToStringFromFileWithDecryptDES(PathOf("a.xml_cryp"), "12345678", "abcdefgh"));
            Assert.ThrowsAny<Exception>(() => ProfileFileHelper.ReadToStringFromFileWithDecryptDES(PathOf("a.xml_cryp"), "87654321", "abcdefgh"));
        }

        [Fact]
        public void EncryptedFilesOfAFolderAreDecryptedBesideThem()
        {
            File.WriteAllText(PathOf("Item.xml"), "<Item/>");
            // Neither the single-file encrypt nor the folder decrypt takes key strings, and the
            // test expects the two to match.
            ProfileFileHelper.EncryptFileWithDES(PathOf("Item.xml"), PathOf("Item.xml_cryp"));
            File.Delete(PathOf("Item.xml"));
            File.WriteAllText(PathOf("plain.txt"), "plain");

            // The decrypted text is expected beside each "_cryp" file, under the same name with
            // the suffix dropped. The encrypted file stays in place and plain.txt is left alone.
            // The ordinal sort makes the listing order independent of culture.
            ProfileFileHelper.DecryptFilesByDirPathWithDES(dir);

            Assert.Equal("<Item/>", File.ReadAllText(PathOf("Item.xml")));
            Assert.Equal(new[] { "Item.xml", "Item.xml_cryp", "plain.txt" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
        }

        [Fact]
        public void SerializerRoundTripsAndRefusesDtd()
        {
            var pair = new PFKeyValuePair("k", "v");
            PFKeyValuePair back = ProfileSerializer.DeserializeXml<PFKeyValuePair>(ProfileSerializer.SerializeXml(pair));
            Assert.Equal("v", back.Value);

            // The internal DTD declares an entity that is then used inside Key. The deserializer
            // is expected to reject the document with InvalidOperationException or a subtype of
            // it.
            string withDtd = "<?xml version=\"1.0\"?><!DOCTYPE x [<!ENTITY e \"boom\">]><PFKeyValuePair><Key>&e;</Key></PFKeyValuePair>";
            Assert.ThrowsAny<InvalidOperationException>(() => ProfileSerializer.DeserializeXml<PFKeyValuePair>(withDtd));
        }
    }
}
