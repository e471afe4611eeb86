/*
 * Checks domain models against files and strings: the assessment-paper relationship manifest round
 * trip, password hashing with a salt, the login mode chosen from the form of a login code, and a
 * candidate photo read from an image file. Each test instance gets its own temporary folder,
 * removed through FileHelper.DeleteDir.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using TelleRio.Biz.Model.Assessment;
using TelleRio.Biz.Model.Candidate.Photo;
using TelleRio.Biz.Model.Passport;
using TelleRio.Support.Functions;
using Xunit;

namespace TelleRio.Biz.Model.Tests
{
    public class DomainTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dom_" + Guid.NewGuid().ToString("N"));

        public DomainTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { FileHelper.DeleteDir(dir); }

        [Fact]
        public void RelationshipManifestRoundTripsThroughFile()
        {
            // Assessment a1 gets two papers and a2 none, so the loaded manifest must keep both
            // entry order and paper order.
            var manifest = new AssessmentPaperRelationshipManifest();
            var entry = new AssessmentPaperRelationshipManifest.AssessmentEntry("a1", "A01");
            entry.Papers.Add(new AssessmentPaperRelationshipManifest.PaperEntry("p1", "P01"));
            entry.Papers.Add(new AssessmentPaperRelationshipManifest.PaperEntry("p2", "P02"));
            manifest.Assessments.Add(entry);
            manifest.Assessments.Add(new AssessmentPaperRelationshipManifest.AssessmentEntry("a2", "A02"));
            string path = Path.Combine(dir, "manifest.xml");

            AssessmentPaperRelationshipManifest.SaveToFile(path, manifest);
            var back = AssessmentPaperRelationshipManifest.LoadFromFile(path);

            Assert.Equal(2, back.GetRelationCount());
            Assert.Equal("P02", back.Assessments[0].Papers[1].PaperCode);
            // The string round trip is applied to the manifest loaded from file, chaining both
            // formats.
            Assert.Equal("a2", AssessmentPaperRelationshipManifest.LoadFromString(AssessmentPaperRelationshipManifest.SaveToString(back)).Assessments[1].AssessmentSID);
        }

        [Fact]
        public void PasswordIsHashedWithItsSalt()
        {
            // The expected digest is fixed text, so changing the hash or how the salt is combined
            // breaks this line; the instance method takes Password and Sid as password and salt.
            Assert.Equal("9098b617171e5464c43a69093fed6963", PassportEntity.EncryptPassword("ab", "c"));
            var passport = new PassportEntity { Password = "ab", Sid = "c" };
            Assert.Equal(PassportEntity.EncryptPassword("ab", "c"), passport.EncryptPassword());
        }

        /// <summary>
        /// An eleven-digit number is a mobile login, a full address an email login, and other text,
        /// including "a@b", a code login.
        /// </summary>
        [Theory]
        [InlineData("13800138000", PassportLoginModes.MobileByPassword)]
        [InlineData("li.ming@exam.cn", PassportLoginModes.EmailByPassword)]
        [InlineData("ZK2013001", PassportLoginModes.CodeByPassword)]
        [InlineData("a@b", PassportLoginModes.CodeByPassword)]
        public void LoginModeFollowsTheCodeForm(string code, PassportLoginModes mode)
        {
            Assert.Equal(mode, PassportEntity.DeterminLoginModeByCode(code));
        }

        [Fact]
        public void CandidatePhotoIsReadFromFile()
        {
            // A 3 by 4 PNG is written first so the loaded size can be checked.
            string path = Path.Combine(dir, "photo.png");
            using (var bitmap = new Bitmap(3, 4))
            {
                bitmap.Save(path, ImageFormat.Png);
            }

            CandidatePhotoBase photo = CandidatePhotoBase.FromFile(new FileInfo(path));

            Assert.Equal(path, photo.GetImagePath());
            using (Image image = photo.GetImage())
            {
                Assert.Equal(new Size(3, 4), image.Size);
            }
            // Deleting the file makes GetImage throw, so the photo does not keep the image from
            // its first read.
            File.Delete(path);
            Assert.ThrowsAny<Exception>(() => photo.GetImage());
        }
    }
}
