/*
 * Builds, with the OpenXml SDK, the three answer files that MsOfficeTests scores and reads. Each
 * method's using block closes the package, so it is saved before any test opens it. Both slides
 * share one gradient built by Slide and differ only in the shade element passed in.
 */
using DocumentFormat.OpenXml.Packaging;
using A = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;
using S = DocumentFormat.OpenXml.Spreadsheet;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace TALVEVEX.DorsaLin.MsOffice.Tests
{
    /// <summary>
    /// Answer files made with OpenXml: one run "Hello" (red, 14 pt, spacing 20); a sheet with
    /// A1 "Total" (shared string), A2 42, A3 TRUE, filtered over A1:A3, and A4 SUM(B2:B3) worth 180;
    /// two slides, the first with a circle gradient background and a text box "Note" (spacing
    /// 1.5 pt, no column count), the second with a linear one.
    /// </summary>
    internal static class OfficeFiles
    {
        public static void Docx(string path)
        {
            using (var doc = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                // FontSize is stored in half-points, so 28 is the 14 pt the tests expect. Spacing
                // 20 is read back unchanged.
                doc.AddMainDocumentPart().Document = new W.Document(new W.Body(new W.Paragraph(new W.Run(
                    new W.RunProperties(new W.Color { Val = "FF0000" }, new W.Spacing { Val = 20 }, new W.FontSize { Val = "28" }),
                    new W.Text("Hello")))));
            }
        }

        public static void Xlsx(string path)
        {
            using (var doc = SpreadsheetDocument.Create(path, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart wb = doc.AddWorkbookPart();
                // The sheet's Id must equal the relationship id given to the worksheet part on the
                // next line. LocalSheetId 0 ties the filter name to the first sheet, Sheet1.
                wb.Workbook = new S.Workbook(new S.Sheets(new S.Sheet { Name = "Sheet1", SheetId = 1, Id = "rId1" }),
                    new S.DefinedNames(new S.DefinedName("Sheet1!$A$1:$A$3") { Name = "_xlnm._FilterDatabase", LocalSheetId = 0U }));
                // A1's value 0 is an index into the shared string table added below. A4's 180 is
                // only a cached formula result, because B2 and B3 do not exist.
                wb.AddNewPart<WorksheetPart>("rId1").Worksheet = new S.Worksheet(new S.SheetData(new S.Row(
                    new S.Cell { CellReference = "A1", DataType = S.CellValues.SharedString, CellValue = new S.CellValue("0") },
                    new S.Cell { CellReference = "A2", CellValue = new S.CellValue("42") },
                    new S.Cell { CellReference = "A3", DataType = S.CellValues.Boolean, CellValue = new S.CellValue("1") },
                    new S.Cell { CellReference = "A4", CellFormula = new S.CellFormula("SUM(B2:B3)"), CellValue = new S.CellValue("180") })));
                wb.AddNewPart<SharedStringTablePart>().SharedStringTable = new S.SharedStringTable(new S.SharedStringItem(new S.Text("Total")));
            }
        }

        public static void Pptx(string path)
        {
            using (var doc = PresentationDocument.Create(path, DocumentFormat.OpenXml.PresentationDocumentType.Presentation))
            {
                PresentationPart pp = doc.AddPresentationPart();
                // The relationship ids rId2 and rId3 must match the SlideId entries below, whose
                // order makes them slides 1 and 2. Run Spacing 150 is in hundredths of a point,
                // that is 1.5 pt.
                pp.AddNewPart<SlidePart>("rId2").Slide = Slide(new A.PathGradientFill { Path = A.PathShadeValues.Circle },
                    new P.Shape(new P.NonVisualShapeProperties(new P.NonVisualDrawingProperties { Id = 2U, Name = "Text" }, new P.NonVisualShapeDrawingProperties(), new P.ApplicationNonVisualDrawingProperties()),
                        new P.ShapeProperties(), new P.TextBody(new A.BodyProperties(), new A.Paragraph(new A.Run(new A.RunProperties { Spacing = 150 }, new A.Text("Note"))))));
                pp.AddNewPart<SlidePart>("rId3").Slide = Slide(new A.LinearGradientFill { Angle = 0 });
                pp.Presentation = new P.Presentation(new P.SlideIdList(
                    new P.SlideId { Id = 256, RelationshipId = "rId2" }, new P.SlideId { Id = 257, RelationshipId = "rId3" }));
            }
        }

        /// <summary>
        /// Wraps the shade in a gradient from white at position 0 to blue at 100000 (100%, counted
        /// in thousandths of a percent). It uses that gradient as the slide background and puts the
        /// given shapes, if any, in the shape tree.
        /// </summary>
        private static P.Slide Slide(DocumentFormat.OpenXml.OpenXmlElement shade, params DocumentFormat.OpenXml.OpenXmlElement[] shapes)
        {
            var stops = new A.GradientStopList(
                new A.GradientStop(new A.RgbColorModelHex { Val = "FFFFFF" }) { Position = 0 },
                new A.GradientStop(new A.RgbColorModelHex { Val = "0000FF" }) { Position = 100000 });
            return new P.Slide(new P.CommonSlideData(
                new P.Background(new P.BackgroundProperties(new A.GradientFill(stops, shade))),
                new P.ShapeTree(shapes)));
        }
    }
}
