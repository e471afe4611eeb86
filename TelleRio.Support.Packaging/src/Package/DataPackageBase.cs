/*
 * Defines the abstract package that a divider reads and writes: name, type, creation time, length,
 * check text, and streams for reading and writing its data.
 */
using System;
using System.IO;

namespace TelleRio.Support.Packaging.Package
{
    /// <summary>
    /// 数据格式
    /// </summary>
    public abstract class DataPackageBase
    {
        public abstract string GetName();

        public abstract string GetPackageType();

        public abstract DateTime GetCreateTime();

        public abstract long GetLength();
        public abstract string GetCheck();


        public abstract Stream ReadData();

        public abstract Stream WriteData();
    }
}
