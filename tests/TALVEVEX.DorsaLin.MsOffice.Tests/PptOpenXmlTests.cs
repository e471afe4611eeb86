/*
 * Checks the PowerPoint OpenXml readers against small presentations built in a temp folder for
 * each test instance. The constructor writes media.pptx and empty.pptx for every test. Two
 * theories also write their own drawn.pptx or levels.pptx into the same folder. Every test goes
 * through Answer, which pairs a property key with the reader and locating fields it needs, then
 * calls GetKsAnswer with the file's own folder. Dispose removes the folder and every file in it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.DorsaLinRule.Office;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.OpenXml;
using Xunit;
using A = DocumentFormat.OpenXml.Drawing;
using Dgm = DocumentFormat.OpenXml.Drawing.Diagrams;
using P = DocumentFormat.OpenXml.Presentation;

namespace TALVEVEX.DorsaLin.MsOffice.Tests
{
    /// <summary>
    /// PowerPoint OpenXml readers: a one-slide presentation with a master and layout, a theme,
    /// a 3-wide 2-high PNG picture and a SmartArt point "Web" linked to a web address; and a
    /// presentation without slides.
    /// </summary>
    public class PptOpenXmlTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pptxml-" + Guid.NewGuid().ToString("N"));
        private readonly string media, empty;

        public PptOpenXmlTests()
        {
            Directory.CreateDirectory(dir);
            media = Path.Combine(dir, "media.pptx");
            empty = Path.Combine(dir, "empty.pptx");
            byte[] png;
            // A blank bitmap, 3 pixels wide and 2 high, saved as PNG supplies the picture bytes.
            // For this image PicSize is expected to read 2*3.
            using (var bmp = new Bitmap(3, 2))
            using (var ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Png);
                png = ms.ToArray();
            }
            using (var doc = PresentationDocument.Create(media, DocumentFormat.OpenXml.PresentationDocumentType.Presentation))
            {
                PresentationPart pp = doc.AddPresentationPart();
                // The theme hangs off the presentation part and is the one theme that
                // ThemeNotRepeatNums counts.
                pp.AddNewPart<ThemePart>().Theme = new A.Theme { Name = "Office" };
                SlidePart slide = pp.AddNewPart<SlidePart>("rId2");
                // The layout is created under the slide and the master under the layout, so the
                // slide reaches its master through its layout.
                SlideLayoutPart layout = slide.AddNewPart<SlideLayoutPart>();
                layout.SlideLayout = new P.SlideLayout(new P.CommonSlideData(new P.ShapeTree()));
                SlideMasterPart master = layout.AddNewPart<SlideMasterPart>();
                master.SlideMaster = new P.SlideMaster(new P.CommonSlideData(new P.ShapeTree()));
                // Adds the master-to-layout relationship to match the layout-to-master one, so
                // these parts link both ways.
                master.AddPart(layout);
                // rIdImg is the id that the picture's Blip.Embed refers to below.
                slide.AddImagePart(ImagePartType.Png, "rIdImg").FeedData(new MemoryStream(png));
                DiagramDataPart data = slide.AddNewPart<DiagramDataPart>();
                // This is an external relationship, not a part. The run's HyperlinkOnClick refers
                // to it through rIdLink.
                data.AddHyperlinkRelationship(new Uri("http://example.com/"), true, "rIdLink");
                data.DataModelRoot = new Dgm.DataModelRoot(new Dgm.PointList(new Dgm.Point(new Dgm.TextBody(new A.BodyProperties(),
                    new A.Paragraph(new A.Run(new A.RunProperties(new A.HyperlinkOnClick { Id = "rIdLink" }), new A.Text("Web"))))) { ModelId = "1" }));
                // The slide's shape tree holds only the picture, so the text Web exists only in
                // the diagram data part and no slide text box has it.
                slide.Slide = new P.Slide(new P.CommonSlideData(new P.ShapeTree(new P.Picture(new P.NonVisualPictureProperties(new P.NonVisualDrawingProperties { Id = 2U, Name = "Pic" },
                        new P.NonVisualPictureDrawingProperties(), new P.ApplicationNonVisualDrawingProperties()),
                        new P.BlipFill(new A.Blip { Embed = "rIdImg" }), new P.ShapeProperties()))));
                pp.Presentation = new P.Presentation(new P.SlideIdList(new P.SlideId { Id = 256, RelationshipId = "rId2" }));
            }
            using (var doc = PresentationDocument.Create(empty, DocumentFormat.OpenXml.PresentationDocumentType.Presentation))
            {
                // A Presentation with no SlideIdList gives the readers zero slides.
                doc.AddPresentationPart().Presentation = new P.Presentation();
            }
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Sets up the reader for a key. SlideNum, PicFrame and ShapeNum pick by position starting
        /// at 1, and Find or Define3 carry the search text, where a caller's find replaces the
        /// default. A key not listed leaves param null, so the assignment below throws. Each key a
        /// test uses must have a case here.
        /// </summary>
        private static KsAnswerOfString Answer(string key, string file, string find = null)
        {
            AbstractFindParseParam param = null;
            switch (key)
            {
                case "AnimEffectFilter": param = new PptParseParamOfAnimationSettingXml { SlideNum = 1 }; break;
                case "ThemeNotRepeatNums": case "HasBackgroundPr": param = new PptParseParamOfBodyXml { SlideNum = 1, Find = "" }; break;
                case "PicSize": case "MasterPicStyle": param = new PptParseParamOfShapePicExistXml { SlideNum = 1, PicFrame = 1 }; break;
                case "SmartArthlinkClick": case "SmartArthlinkClickUri": param = new PptParseParamOfSmartArtXml { SlideNum = 1, Find = "web" }; break;
                case "Spacing": case "SmartArtHyperlinkAddress": param = new PptParseParamOfSlideFindXml { SlideNum = 1, TextFrame = 1, Find = "Web" }; break;
                case "OutLineSolidColor": case "OutLineFillSolidColor": param = new PptParseParamOfSlideMasterEffectXml { Define1 = "", Define2 = "", Define3 = find ?? "" }; break;
                case "FillSolidColor": case "IsFillSolidOfMasterAndSlide": case "IsOutLineSolidOfMasterAndSlide": param = new PptParseParamOfSlideFindXml { SlideNum = 1, TextFrame = -1, Find = find ?? "Red", Define1 = "" }; break;
                case "EffectRotation": param = new PptParseParamOfSlideMasterEffectXml { ShapeNum = 1 }; break;
                case "SlidesFindTextCharactorWithBulletPic": param = new PptParseParamOfSlideFindXml { Find = "Red", Define1 = "1", Define2 = "", Define3 = "Level:0" }; break;
            }
            param.OpvbKey = new OfficePropValueBase { PropKey = key };
            // The file's own folder is passed as the working folder.
            return (KsAnswerOfString)param.GetKsAnswer(file, Path.GetDirectoryName(file));
        }

        /// <summary>
        /// Readers only read, so a candidate file that another program holds open is still read.
        /// </summary>
        [Theory]
        [InlineData("AnimEffectFilter", "")]
        [InlineData("PicSize", "2*3")]
        [InlineData("Spacing", null)]
        [InlineData("OutLineSolidColor", null)]
        public void FileHeldOpenByAnotherProgramIsRead(string key, string expected)
        {
            // FileShare.Read lets other openers read but refuses any that ask for write access. A
            // reader that opened the file for writing would fail while this stream is held. The
            // test also expects no error message.
            using (new FileStream(media, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                var answer = Answer(key, media);
                Assert.Equal(expected, answer.KsAnswerTxt);
                Assert.Null(answer.ErrInfo);
            }
        }

        [Fact]
        public void ThemeOverrideIsNotCountedAsATheme()
        {
            // Writes a themeOverride entry straight into the zip under ppt/theme with DotNetZip.
            // No relationship refers to it, and ThemeNotRepeatNums is still expected to count 1.
            using (var zip = Ionic.Zip.ZipFile.Read(media))
            {
                zip.AddEntry("ppt/theme/themeOverride1.xml", "<a:themeOverride xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"/>");
                zip.Save();
            }
            Assert.Equal("1", Answer("ThemeNotRepeatNums", media).KsAnswerTxt);
        }

        /// <summary>
        /// Each key runs a different reader on the empty presentation. HasBackgroundPr reports the
        /// total of 0 against the requested slide 1.
        /// </summary>
        [Theory]
        [InlineData("HasBackgroundPr", "幻灯片总数为:0,题目要求在第1个幻灯片中查找")]
        [InlineData("MasterPicStyle", "从考生作答中未得到要求的图片信息!")]
        [InlineData("OutLineSolidColor", "考生作答中没有幻灯片，未找到母版！")]
        public void PresentationWithoutSlidesGivesAnError(string key, string error)
        {
            Assert.Equal(error, Answer(key, empty).ErrInfo);
        }

        /// <summary>
        /// A text box (no placeholder) found by its text, its bulleted paragraph with properties
        /// but no level, as PowerPoint writes it, a user-drawn master shape that is not
        /// rotated (no rot attribute), a layout content placeholder, which has no type, and no
        /// SmartArt on the slide.
        /// </summary>
        [Theory]
        [InlineData("FillSolidColor", "FF0000")]
        [InlineData("SlidesFindTextCharactorWithBulletPic", "buChar")]
        [InlineData("EffectRotation", "0")]
        [InlineData("OutLineFillSolidColor", "FF0000|")]
        [InlineData("SmartArtHyperlinkAddress", null)]
        public void TextBoxAndUnrotatedMasterShapeAreRead(string key, string expected)
        {
            // Each case rebuilds drawn.pptx in the shared folder. Every text made by Shape carries
            // a • bullet and a red run fill, which gives buChar and FF0000.
            string file = Path.Combine(dir, "drawn.pptx");
            using (var doc = PresentationDocument.Create(file, DocumentFormat.OpenXml.PresentationDocumentType.Presentation))
            {
                PresentationPart pp = doc.AddPresentationPart();
                SlidePart slide = pp.AddNewPart<SlidePart>("rId2");
                SlideLayoutPart layout = slide.AddNewPart<SlideLayoutPart>();
                // A placeholder with Index 1 and no Type is the layout content placeholder the
                // summary describes.
                layout.SlideLayout = new P.SlideLayout(new P.CommonSlideData(new P.ShapeTree(Shape(new P.ApplicationNonVisualDrawingProperties(new P.PlaceholderShape { Index = 1U }), new P.ShapeProperties(), "Body"))));
                SlideMasterPart master = layout.AddNewPart<SlideMasterPart>();
                // UserDrawn marks the master shape. Its Transform2D has an offset and extents but
                // no Rotation, which EffectRotation reads as 0.
                master.SlideMaster = new P.SlideMaster(new P.CommonSlideData(new P.ShapeTree(Shape(new P.ApplicationNonVisualDrawingProperties { UserDrawn = true },
                    new P.ShapeProperties(new A.Transform2D(new A.Offset { X = 0, Y = 0 }, new A.Extents { Cx = 100, Cy = 100 })), "Logo"))));
                master.AddPart(layout);
                // The slide's only shape has no placeholder, so it is the text box found by the
                // text Red.
                slide.Slide = new P.Slide(new P.CommonSlideData(new P.ShapeTree(Shape(new P.ApplicationNonVisualDrawingProperties(), new P.ShapeProperties(), "Red"))));
                pp.Presentation = new P.Presentation(new P.SlideIdList(new P.SlideId { Id = 256, RelationshipId = "rId2" }));
            }
            Assert.Equal(expected, Answer(key, file).KsAnswerTxt);
        }

        /// <summary>
        /// A body placeholder with a first-level (lvl 0) and a second-level (lvl 1) paragraph, the
        /// second with no outline, in a layout and master that colour them only through the
        /// master body style (green text at level 1, blue text and outline at level 2), beside a
        /// layout title placeholder with its own yellow first-level text; and a
        /// text box with its own red text and outline, which the master's empty other style
        /// leaves unset.
        /// </summary>
        [Theory]
        [InlineData("FillSolidColor", "First", "00FF00")]
        [InlineData("FillSolidColor", "Second", "0000FF")]
        [InlineData("OutLineFillSolidColor", "Second", "0000FF|")]
        [InlineData("IsFillSolidOfMasterAndSlide", "Own", "False|幻灯片：FF0000|母版：母版填充：无")]
        [InlineData("IsOutLineSolidOfMasterAndSlide", "Own", "False|幻灯片：FF0000|母版：母版轮廓：无")]
        [InlineData("IsOutLineSolidOfMasterAndSlide", "Second", "False|幻灯片：文本轮廓：无|母版：0000FF")]
        public void SlideTextInheritsTheMasterStyleOfItsLevel(string key, string find, string expected)
        {
            // The Is...OfMasterAndSlide keys answer False|slide|master. For Own, the red value is
            // set against the empty OtherStyle (母版填充：无). For Second, the NoFill outline (文本轮廓：无)
            // is set against the blue outline of level 2.
            string file = Path.Combine(dir, "levels.pptx");
            using (var doc = PresentationDocument.Create(file, DocumentFormat.OpenXml.PresentationDocumentType.Presentation))
            {
                PresentationPart pp = doc.AddPresentationPart();
                SlidePart slide = pp.AddNewPart<SlidePart>("rId2");
                SlideLayoutPart layout = slide.AddNewPart<SlideLayoutPart>();
                // The Title placeholder's own yellow level-0 text sits beside Body, yet First
                // still reads green, so the title style does not leak into body lookups.
                layout.SlideLayout = new P.SlideLayout(new P.CommonSlideData(new P.ShapeTree(new P.Shape(new P.NonVisualShapeProperties(new P.NonVisualDrawingProperties { Id = 3U, Name = "Title" }, new P.NonVisualShapeDrawingProperties(),
                    new P.ApplicationNonVisualDrawingProperties(new P.PlaceholderShape { Type = P.PlaceholderValues.Title })), new P.ShapeProperties(),
                    new P.TextBody(new A.BodyProperties(), new A.Paragraph(new A.ParagraphProperties { Level = 0 }, new A.Run(new A.RunProperties(Fill("FFFF00")), new A.Text("Title"))))), Levels(null)))) { Type = P.SlideLayoutValues.Object };
                SlideMasterPart master = layout.AddNewPart<SlideMasterPart>();
                // Paragraph Level 0 takes Level1ParagraphProperties and Level 1 takes
                // Level2ParagraphProperties. So First reads 00FF00, and Second reads 0000FF for
                // both fill and outline.
                master.SlideMaster = new P.SlideMaster(new P.CommonSlideData(new P.ShapeTree()), new P.TextStyles(new P.TitleStyle(),
                    new P.BodyStyle(new A.Level1ParagraphProperties(new A.DefaultRunProperties(Fill("00FF00"))),
                        new A.Level2ParagraphProperties(new A.DefaultRunProperties(new A.Outline(Fill("0000FF")), Fill("0000FF")))), new P.OtherStyle()));
                master.AddPart(layout);
                // The slide repeats the Body placeholder with Second's outline set to NoFill, so
                // Second's own outline is empty while the master's outline is blue.
                slide.Slide = new P.Slide(new P.CommonSlideData(new P.ShapeTree(Levels(new A.Outline(new A.NoFill())),
                    new P.Shape(new P.NonVisualShapeProperties(new P.NonVisualDrawingProperties { Id = 3U, Name = "Own" }, new P.NonVisualShapeDrawingProperties(), new P.ApplicationNonVisualDrawingProperties()), new P.ShapeProperties(),
                        new P.TextBody(new A.BodyProperties(), new A.Paragraph(new A.Run(new A.RunProperties(new A.Outline(Fill("FF0000")), Fill("FF0000")), new A.Text("Own"))))))));
                pp.Presentation = new P.Presentation(new P.SlideIdList(new P.SlideId { Id = 256, RelationshipId = "rId2" }));
            }
            Assert.Equal(expected, Answer(key, file, find).KsAnswerTxt);
        }

        /// <summary>
        /// Builds the Body placeholder with Index 1. First has no run properties, so its colour
        /// comes only from the master. secondOutline is Second's only run property: the layout
        /// passes null and the slide passes a NoFill outline.
        /// </summary>
        private static P.Shape Levels(A.Outline secondOutline)
        {
            return new P.Shape(new P.NonVisualShapeProperties(new P.NonVisualDrawingProperties { Id = 2U, Name = "Body" }, new P.NonVisualShapeDrawingProperties(),
                    new P.ApplicationNonVisualDrawingProperties(new P.PlaceholderShape { Type = P.PlaceholderValues.Body, Index = 1U })), new P.ShapeProperties(),
                new P.TextBody(new A.BodyProperties(), new A.Paragraph(new A.ParagraphProperties { Level = 0 }, new A.Run(new A.Text("First"))),
                    new A.Paragraph(new A.ParagraphProperties { Level = 1 }, new A.Run(new A.RunProperties(secondOutline), new A.Text("Second")))));
        }

        private static A.SolidFill Fill(string rgb)
        {
            return new A.SolidFill(new A.RgbColorModelHex { Val = rgb });
        }

        /// <summary>
        /// Names the shape after its text and gives it a • bullet and red run text. The Id is
        /// always 2, and in this file each such shape sits in a different part.
        /// </summary>
        private static P.Shape Shape(P.ApplicationNonVisualDrawingProperties nvPr, P.ShapeProperties spPr, string text)
        {
            return new P.Shape(new P.NonVisualShapeProperties(new P.NonVisualDrawingProperties { Id = 2U, Name = text }, new P.NonVisualShapeDrawingProperties(), nvPr), spPr,
                new P.TextBody(new A.BodyProperties(), new A.Paragraph(new A.ParagraphProperties(new A.CharacterBullet { Char = "•" }), new A.Run(new A.RunProperties(new A.SolidFill(new A.RgbColorModelHex { Val = "FF0000" })), new A.Text(text)))));
        }

        /// <summary>
        /// A SmartArt point linked to a web address has no action, and its link is no part.
        /// </summary>
        [Theory]
        [InlineData("SmartArthlinkClick", "")]
        [InlineData("SmartArthlinkClickUri", "http://example.com/")]
        [InlineData("SmartArtHyperlinkAddress", "")]
        public void SmartArtWebLinkIsRead(string key, string expected)
        {
            // On drawn.pptx, which has no SmartArt, SmartArtHyperlinkAddress gives null. Here the
            // point exists and its link is an external relationship, so it gives an empty string.
            // SmartArthlinkClickUri resolves rIdLink to the address.
            Assert.Equal(expected, Answer(key, media).KsAnswerTxt);
        }
    }
}
