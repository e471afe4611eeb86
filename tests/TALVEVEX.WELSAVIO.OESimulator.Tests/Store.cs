/*
 * Points the simulator's static paths at a new student folder holding a small mail store. It also
 * offers reflection helpers that read a form's private fields and call its event handlers. Because
 * the paths are static and shared, the assembly turns off parallel test runs.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TALVEVEX.WELSAVIO.OE.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TALVEVEX.WELSAVIO.OESimulator.Tests
{
    /// <summary>
    /// Points the simulator at a new student folder holding a small mail store.
    /// </summary>
    internal static class Store
    {
        /// <summary>
        /// The store holds one unread inbox mail M1 with an empty Time and empty other boxes. Its
        /// contacts are an empty DefaultGroup plus Friends holding C1.
        /// </summary>
        public const string Xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Outlook Receive=\"0\">"
            + "<Inboxs><Mail SID=\"M1\" From=\"teacher@exam\" To=\"TALVEVEX;a@exam\" Cc=\"c@exam\" Subject=\"Task\" Attach=\"\" Flag=\"\" ReadState=\"0\" Time=\"\">Body</Mail></Inboxs>"
            + "<Outboxs /><Sendboxs /><Deleteboxs /><Draftboxs />"
            + "<Contacts><Group Name=\"DefaultGroup\" /><Group Name=\"Friends\"><Contact SID=\"C1\" Email=\"f@exam\" Name=\"Fang\" /></Group></Contacts></Outlook>";

        public static string New(bool encoded = false)
        {
            string dir = Path.Combine(Path.GetTempPath(), "oe" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            InitInfo.StudentPath = dir;
            InitInfo.OEDataPath = Path.Combine(dir, InitInfo.OEDataFile);
            // With encoded set, the file holds the Base64 of the UTF-8 XML instead of the XML
            // itself.
            File.WriteAllText(InitInfo.OEDataPath, encoded ? Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Xml)) : Xml);
            return dir;
        }

        public static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        public static void Click(object form, string handler)
        {
            // Calls a handler as a click would, with a null sender and empty event arguments.
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
        }
    }
}
