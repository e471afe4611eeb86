/*
 * Records one recycle log entry. SID and CreateTime have protected setters, so outside code sets
 * them only through the constructor, while DataName, HashCode and Report stay writable. MakeSID
 * and MakeCreateTime supply values for the constructor.
 */
using System;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Recycle
{
    public class TestingRunTestingRecycleLogEntry
    {
        private string __SID = null;
        private string __DataName = null;
        private DateTime __CreateTime;
        private string __HashCode = null;
        private string __Report = null;

        public TestingRunTestingRecycleLogEntry(string sid, string dataName, DateTime createTime, string hashCode, string report)
        {
            SID = sid;
            DataName = dataName;
            CreateTime = createTime;
            HashCode = hashCode;
            Report = report;
        }

        public static string MakeSID()
        {
            return SIDObject.NewSID();
        }

        public static DateTime MakeCreateTime()
        {
            // Uses local time, not UTC, so stored times follow the machine's time zone.
            return DateTime.Now;
        }

        public string SID
        {
            get { return __SID; }
            protected set { __SID = value; }
        }

        public string DataName
        {
            get { return __DataName; }
            set { __DataName = value; }
        }

        public DateTime CreateTime
        {
            get { return __CreateTime; }
            protected set { __CreateTime = value; }
        }

        public string HashCode
        {
            get { return __HashCode; }
            set { __HashCode = value; }
        }

        public string Report
        {
            get { return __Report; }
            set { __Report = value; }
        }
    }
}
