/*
 * A name and count pair written to XML as two attributes; the name-only constructor starts the
 * count at zero, and the parameterless one, needed by XmlSerializer, leaves Name null and Count
 * zero.
 */
#region Using Directives

using System;
using System.Xml.Serialization;

#endregion

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    [XmlType]
    public class PIGPickCountingEntry
    {
        #region Public Constructors

        public PIGPickCountingEntry()
        {
        }

        public PIGPickCountingEntry(String name, Int32 count)
        {
            Name = name;
            Count = count;
        }

        public PIGPickCountingEntry(String name)
        {
            Name = name;
            Count = 0;
        }

        #endregion Public Constructors

        #region Public Fields

        [XmlAttribute]
        public String Name;

        [XmlAttribute]
        public Int32 Count;

        #endregion Public Fields
    }
}
