// Stand-in for Microsoft.Office.Interop.Access, the automation interface of the Microsoft Access
// host program (MSACCESS.EXE), which these machines lack. It holds only the types and members the
// Access scoring code calls. Starting the application works, but opening a database fails as COM
// does when the program is missing, so every check that needs Access reports that error.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Access.Dao;

namespace Microsoft.Office.Interop.Access
{
    public enum AcFormView { acNormal = 0, acDesign = 1 }
    public enum AcView { acViewNormal = 0, acViewDesign = 1 }
    public enum AcWindowMode { acWindowNormal = 0 }
    public enum AcFormOpenDataMode { acFormPropertySettings = -1 }
    public enum AcObjectType { acForm = 2, acReport = 3 }
    public enum AcCloseSave { acSavePrompt = 0, acSaveYes = 1, acSaveNo = 2 }
    public enum AcQuitOption { acQuitPrompt = 0, acQuitSaveAll = 1, acQuitSaveNone = 2 }

    public class _Application
    {
        public _Application Application { get { return this; } }

        public void Quit(AcQuitOption option = AcQuitOption.acQuitSaveAll) { }
    }

    public class Application : _Application
    {
        /// <summary>The HRESULT COM gives when the class is not registered.</summary>
        public const int NotRegistered = unchecked((int)0x80040154);

        public bool Visible { get; set; }
        public MsoAutomationSecurity AutomationSecurity { get; set; }
        public DoCmd DoCmd { get; } = new DoCmd();
        public Forms Forms { get; } = new Forms();
        public List<Report> Reports { get; } = new List<Report>();
        public Microsoft.Vbe.Interop.VBE VBE { get; } = new Microsoft.Vbe.Interop.VBE();

        public void OpenCurrentDatabase(string filepath, bool exclusive = false, string bstrPassword = "")
        {
            throw new COMException("Microsoft Access is not installed on this machine; cannot open '" + filepath + "'", NotRegistered);
        }

        public Database CurrentDb()
        {
            throw new COMException("Microsoft Access has no database open", NotRegistered);
        }

        public object GetOption(string optionName)
        {
            throw new COMException("Microsoft Access has no database open", NotRegistered);
        }

        public void CloseCurrentDatabase() { }
    }

    public class DoCmd
    {
        public void SetWarnings(object warningsOn) { }
        /// <summary>
        /// OpenForm and OpenReport add nothing to Forms or Reports here, unlike Access, where an
        /// opened form or report appears in those collections.
        /// </summary>
        public void OpenForm(object formName, AcFormView view, object filterName, object whereCondition, AcFormOpenDataMode dataMode, AcWindowMode windowMode, object openArgs) { }
        public void OpenReport(object reportName, AcView view, object filterName, object whereCondition, AcWindowMode windowMode, object openArgs) { }
        public void Close(AcObjectType objectType, object objectName, AcCloseSave save) { }
    }

    public class AccessProperty
    {
        public string Name { get; set; }
        public dynamic Value { get; set; }
    }

    public class Properties : List<AccessProperty>
    {
        public AccessProperty this[string name]
        {
            // A missing property name throws InvalidOperationException from First here, where
            // Access raises a COMException, so code that catches only COMException will not see
            // it.
            get { return this.First(p => string.Equals(p.Name, name, System.StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public class Control
    {
        public string Name { get; set; }
        public byte ControlType { get; set; }
        public Properties Properties { get; } = new Properties();
    }

    /// <summary>What text boxes, labels and buttons share in the calls made on them.</summary>
    public class FontControl : Control
    {
        public short Section { get; set; }
        public short Top { get; set; }
        public short Left { get; set; }
        public int ForeColor { get; set; }
        public int BackColor { get; set; }
        public string FontName { get; set; }
        public short FontSize { get; set; }
        public short FontWeight { get; set; }
        public bool FontItalic { get; set; }
    }

    public class TextBox : FontControl
    {
        public string Text { get; set; }
        public string ControlSource { get; set; }
        public string Format { get; set; }
    }

    public class Label : FontControl
    {
        public string Caption { get; set; }
    }

    public class CommandButton : FontControl
    {
        public string Caption { get; set; }
    }

    public class ComboBox : Control
    {
        public string ControlSource { get; set; }
        public string RowSource { get; set; }
        public string RowSourceType { get; set; }
    }

    public class Form
    {
        public string Name { get; set; }
        public List<Control> Controls { get; } = new List<Control>();
        public Properties Properties { get; } = new Properties();
    }

    public class Forms : List<Form>
    {
        public Form this[string name]
        {
            // A form that is not in the list throws InvalidOperationException here; Access raises
            // a COMException for a form that is not open.
            get { return this.First(f => string.Equals(f.Name, name, System.StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public class GroupLevel
    {
        public string ControlSource { get; set; }
        public short GroupInterval { get; set; }
        public bool SortOrder { get; set; }
    }

    public class Report
    {
        public string Name { get; set; }
        public string RecordSource { get; set; }
        public string Caption { get; set; }
        public List<Control> Controls { get; } = new List<Control>();
        public List<GroupLevel> GroupLevel { get; } = new List<GroupLevel>();
    }
}
