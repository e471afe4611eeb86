/*
 * Creates a new automation object for a document, spreadsheet or presentation application from its
 * COM ProgID, and returns it typed with the matching Word, Excel or PowerPoint interop interface.
 * The K-prefixed ProgIDs and the Office ProgIDs share the same interop types.
 */
using System;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
namespace TALVEVEX.DorsaLin.AlneFen.QuestItem
{
    public class KSApplicationFactory
    {
        private static object GetApplicationInstance(string versionStr)
        {
            // An unregistered ProgID gives a null type, and Activator.CreateInstance then throws
            // instead of returning null.
            Type type = Type.GetTypeFromProgID(versionStr);
            return Activator.CreateInstance(type);
        }


        public static Word._Application GetApplication_WPS()
        {
            // The as cast returns null when the created object does not implement the requested
            // interface; nothing here quits or releases the object.
            return GetApplicationInstance("Kwps.Application") as Word.Application;
        }
        public static Excel._Application GetApplication_ET()
        {
            return GetApplicationInstance("Ket.Application") as Excel.Application;
        }
        public static PowerPoint._Application GetApplication_WPP()
        {
            return GetApplicationInstance("Kwpp.Application") as PowerPoint.Application;
        }

        public static Word._Application GetApplication_Word()
        {
            return GetApplicationInstance("Word.Application") as Word.Application;
        }
        public static Excel._Application GetApplication_Excel()
        {
            return GetApplicationInstance("Excel.Application") as Excel.Application;
        }
        public static PowerPoint._Application GetApplication_PowerPoint()
        {
            return GetApplicationInstance("PowerPoint.Application") as PowerPoint.Application;
        }
    }
}
