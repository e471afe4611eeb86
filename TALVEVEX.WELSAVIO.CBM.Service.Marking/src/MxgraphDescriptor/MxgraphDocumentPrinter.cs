/*
 * Turns mxGraph model XML into pictures. The parser reads a model's vertex geometry to find the
 * image size the drawing needs, and the printer draws a model onto a white bitmap of a given size.
 * Both walk the mxCell elements: a cell with vertex="1" is a rectangle taken from its mxGeometry,
 * and a cell with edge="1" is a line. The printer reuses the parser's geometry reader, so both
 * agree on positions. A caller can pass the size from GetGraphicRect into PrintOutputDocToImage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace TALVEVEX.WELSAVIO.CBM.MxgraphDescriptor
{
    /// <summary>
    /// 把考生的绘图答案(描述)转换为mxGraph模型文本
    /// </summary>
    public interface IMxgraphDescriptorConvertHandler
    {
        string ConvertDesc(string desc);
    }

    /// <summary>
    /// 读取mxGraph模型文本(mxGraphModel/root/mxCell/mxGeometry)中的图形
    /// </summary>
    public class MxgraphModelTextParser
    {
        private readonly XmlDocument document = new XmlDocument();

        public MxgraphModelTextParser(string modelText)
        {
            // Malformed XML throws here, at construction, from XmlDocument.LoadXml.
            document.LoadXml(modelText);
        }

        internal static Rectangle ReadGeometry(XmlElement cell)
        {
            XmlElement geometry = cell["mxGeometry"];
            // A missing mxGeometry element or attribute reads as 0. Any other value is parsed with
            // the invariant culture and rounded half to even, so "12.5" becomes 12.
            Func<string, int> read = name => geometry == null || geometry.GetAttribute(name) == "" ? 0
                : (int)Math.Round(double.Parse(geometry.GetAttribute(name), CultureInfo.InvariantCulture));
            return new Rectangle(read("x"), read("y"), read("width"), read("height"));
        }

        /// <summary>
        /// The area the vertices cover, from the origin: the size an image of the drawing needs.
        /// </summary>
        public Rectangle GetGraphicRect()
        {
            // Starting both extents at 1 keeps the size at least 1×1 when the model has no
            // vertices.
            int right = 1, bottom = 1;
            foreach (XmlElement cell in document.GetElementsByTagName("mxCell"))
            {
                if (cell.GetAttribute("vertex") != "1") continue;
                Rectangle r = ReadGeometry(cell);
                // Rectangle.Right is X + Width. A vertex at x=10 with width 30 therefore needs 41
                // pixels across so that its right border line fits.
                right = Math.Max(right, r.Right + 1);
                bottom = Math.Max(bottom, r.Bottom + 1);
            }
            // Only the right and bottom extents are measured from the origin. Anything at negative
            // coordinates lies outside this area.
            return new Rectangle(0, 0, right, bottom);
        }
    }

    /// <summary>
    /// 把mxGraph模型画到图像上: vertices as labelled boxes, edges as lines between their centres.
    /// </summary>
    public class MxgraphDocumentPrinter
    {
        public Image PrintOutputDocToImage(string graphModelDesc, int width, int height)
        {
            var document = new XmlDocument();
            document.LoadXml(graphModelDesc);
            var vertices = new Dictionary<string, Rectangle>();
            var edges = new List<XmlElement>();
            // Vertices are indexed by id so that edges can find their ends. If an id repeats, the
            // last geometry read for it is kept.
            foreach (XmlElement cell in document.GetElementsByTagName("mxCell"))
            {
                if (cell.GetAttribute("vertex") == "1") vertices[cell.GetAttribute("id")] = MxgraphModelTextParser.ReadGeometry(cell);
                else if (cell.GetAttribute("edge") == "1") edges.Add(cell);
            }
            // A width or height below 1 is raised to 1, because a bitmap needs a positive size.
            var image = new Bitmap(Math.Max(width, 1), Math.Max(height, 1));
            using (Graphics g = Graphics.FromImage(image))
            using (var font = new Font(FontFamily.GenericSansSerif, 9f))
            {
                g.Clear(Color.White);
                // Edges are drawn first, so the white-filled vertex boxes drawn afterwards cover
                // the line ends inside them.
                foreach (XmlElement edge in edges)
                {
                    // An edge is skipped if its source or target is not a known vertex id. Lines
                    // join the integer centres of the two boxes.
                    if (vertices.TryGetValue(edge.GetAttribute("source"), out Rectangle s) && vertices.TryGetValue(edge.GetAttribute("target"), out Rectangle t))
                        g.DrawLine(Pens.Black, s.X + s.Width / 2, s.Y + s.Height / 2, t.X + t.Width / 2, t.Y + t.Height / 2);
                }
                foreach (XmlElement cell in document.GetElementsByTagName("mxCell"))
                {
                    if (cell.GetAttribute("vertex") != "1") continue;
                    // Every vertex cell was stored under its id in the first pass, so this lookup
                    // finds a geometry for each cell.
                    Rectangle r = vertices[cell.GetAttribute("id")];
                    g.FillRectangle(Brushes.White, r);
                    g.DrawRectangle(Pens.Black, r);
                    // The label is centred in its box and clipped to it, so a long value is cut
                    // off rather than drawn over neighbouring shapes.
                    g.DrawString(cell.GetAttribute("value"), font, Brushes.Black, r,
                        new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
                }
            }
            // The caller receives the bitmap and is responsible for disposing it.
            return image;
        }
    }
}
