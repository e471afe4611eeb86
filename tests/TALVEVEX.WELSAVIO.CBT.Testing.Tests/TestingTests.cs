/*
 * Checks that the DES string helpers undo each other, including on an empty string, and that the
 * main form can be created and shown.
 */
using TALVEVEX.WELSAVIO.CBT.Testing;
using TALVEVEX.WELSAVIO.CBT.Testing.CyraVan;
using Xunit;

namespace TALVEVEX.WELSAVIO.CBT.Testing.Tests
{
    public class TestingTests
    {
        [Theory]
        [InlineData("")]
        [InlineData("考生 A-001")]
        public void DesStringRoundTrip(string text)
        {
            string cipher = DES.EncryptString(text);
            // The cipher text must differ from the input even when the input is empty.
            Assert.NotEqual(text, cipher);
            Assert.Equal(text, DES.DecryptString(cipher));
        }

        [Fact]
        public void MainFormShows()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                Assert.True(form.Visible);
            }
        }
    }
}
