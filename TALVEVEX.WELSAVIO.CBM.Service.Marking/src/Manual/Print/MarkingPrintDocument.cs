/*
 * Collects text and image segments in order, lays them out in one column on a fixed-width white
 * page, and saves the page as a JPEG. Rendering takes two passes. The first pass measures each
 * segment's height on a scratch 1×1 graphics. The second pass draws each segment at a running y
 * offset, with a margin between segments. The page height is therefore exactly the content plus
 * its margins.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace TALVEVEX.WELSAVIO.CBM.Manual.Print
{
    /// <summary>
    /// 人工评卷打印文档: text and image segments stacked top to bottom on one page image.
    /// </summary>
    public class MarkingPrintDocument
    {
        public static readonly Font DefaultFont = new Font(FontFamily.GenericSansSerif, 12f);

        private const int PageWidth = 800;
        private const int Margin = 10;

        private readonly Font font;
        private readonly List<object> segments = new List<object>();

        public MarkingPrintDocument(Font font)
        {
            this.font = font;
        }

        public void AddTextPrintSegment(string text)
        {
            // Null text is kept as an empty string, so every text segment is a real string when it
            // is measured and drawn.
            segments.Add(text ?? string.Empty);
        }

        public void AddImagePrintSegment(Image image)
        {
            segments.Add(image);
        }

        public void PrintToImageFile(string filePath)
        {
            // Text wraps within the page width less both margins: 800 − 2·10 = 780 pixels.
            int textWidth = PageWidth - 2 * Margin;
            var heights = new List<int>();
            using (var probe = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(probe))
            {
                foreach (object segment in segments)
                {
                    // An image uses its own pixel height. A text segment uses its wrapped height
                    // at 780 pixels, rounded up so the last line is not cut off.
                    heights.Add(segment is Image image ? image.Height
                        : (int)Math.Ceiling(g.MeasureString((string)segment, font, textWidth).Height));
                }
            }
            int height = Margin;
            // The height is a top margin plus each segment and the margin after it. For example,
            // segments of 100 and 40 pixels give 10 + 110 + 50 = 170.
            heights.ForEach(h => height += h + Margin);
            // With no segments the height is only 10, so Math.Max raises it to 20 and the bitmap
            // still gets a positive size.
            using (var page = new Bitmap(PageWidth, Math.Max(height, 2 * Margin)))
            using (var g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                int y = Margin;
                for (int i = 0; i < segments.Count; i++)
                {
                    if (segments[i] is Image image)
                        g.DrawImage(image, Margin, y, image.Width, image.Height);
                    else
                        g.DrawString((string)segments[i], font, Brushes.Black, new RectangleF(Margin, y, textWidth, heights[i]));
                    // Advancing by the same heights that sized the page keeps the last segment
                    // inside the bitmap.
                    y += heights[i] + Margin;
                }
                string dir = Path.GetDirectoryName(filePath);
                // A bare file name has no directory part, so no folder is created and the file is
                // written relative to the working directory.
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                page.Save(filePath, ImageFormat.Jpeg);
            }
        }
    }
}
