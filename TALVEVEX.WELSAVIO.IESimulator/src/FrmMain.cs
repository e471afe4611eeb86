/*
 * Shows a browser-like window over a folder of HTML pages. The left list holds the .htm* files in
 * the home folder, and picking one loads it into the WebBrowser with a base tag that points
 * relative links at the image folder. The list, Go and Home all lead into OpenPage, while Back and
 * Forward use the WebBrowser's own history.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TALVEVEX.DorsaLin.IESimulator
{
    /// <summary>
    /// 模拟浏览器主窗口：列出主页目录下的网页，显示选中的网页，图片从图片目录取得
    /// </summary>
    public partial class FrmMain : Form
    {
        private readonly string homePath;
        private readonly string imagePath;

        public FrmMain(string homePath, string imagePath)
        {
            this.homePath = homePath;
            this.imagePath = imagePath;
            InitializeComponent();
            this.toolStrip1.Renderer = new CustomProfessionalRenderer();
            this.listBoxPages.Items.AddRange(Directory.GetFiles(homePath, "*.htm*").Select(Path.GetFileName).OrderBy(o => o).ToArray());
            if (this.listBoxPages.Items.Count > 0)
            {
                // Setting the index fires SelectedIndexChanged, which InitializeComponent has
                // already wired, so the first page by name opens at startup.
                this.listBoxPages.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 打开网页：相对路径的图片按图片目录解析
        /// </summary>
        private void OpenPage(string file)
        {
            string path = Path.Combine(homePath, file);
            if (!File.Exists(path))
            {
                MessageBox.Show("无法找到网页:" + path);
                return;
            }
            this.comboBoxAddress.Text = path;
            string baseTag = "<base href=\"" + new Uri(Path.GetFullPath(imagePath) + Path.DirectorySeparatorChar).AbsoluteUri + "\">";
            string html = File.ReadAllText(path);
            Match head = Regex.Match(html, "<head[^>]*>", RegexOptions.IgnoreCase);
            // The tag goes right after the opening head tag; when a page has none, the tag is put
            // in front of the whole text.
            this.webBrowser1.DocumentText = head.Success ? html.Insert(head.Index + head.Length, baseTag) : baseTag + html;
            this.Text = file + " - Internet Explorer";
        }

        private void listBoxPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listBoxPages.SelectedItem != null)
            {
                OpenPage(this.listBoxPages.SelectedItem.ToString());
            }
        }

        private void toolStripButtonGo_Click(object sender, EventArgs e)
        {
            // Only the file name is kept, so any folder typed in the box is dropped and the page
            // is always looked up under homePath.
            OpenPage(Path.GetFileName(this.comboBoxAddress.Text));
        }

        private void toolStripButtonHome_Click(object sender, EventArgs e)
        {
            // Clearing the selection first makes the next assignment a real change, so the handler
            // reopens the first page even when that page was already selected.
            this.listBoxPages.SelectedIndex = -1;
            if (this.listBoxPages.Items.Count > 0)
            {
                this.listBoxPages.SelectedIndex = 0;
            }
        }

        private void toolStripButtonBack_Click(object sender, EventArgs e)
        {
            this.webBrowser1.GoBack();
        }

        private void toolStripButtonForward_Click(object sender, EventArgs e)
        {
            this.webBrowser1.GoForward();
        }
    }
}
