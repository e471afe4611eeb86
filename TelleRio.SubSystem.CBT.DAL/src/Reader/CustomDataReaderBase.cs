using System;
using System.Linq;
using System.Text;
using System.Data;

namespace TelleRio.SubSystem.CBT.DAL.Reader
{
    /// <summary>
    /// This the decorator class for IDataReader;
    /// you should extend this class to implement your specific requirements.
    /// Refer to CBTTestingRunResponseEntryDecryptionDataReader in the project
    /// </summary>
    public abstract class CustomDataReaderBase : IDataReader
    {
        /// <summary>
        /// Constructor requiring the implementing class to pass IDataReader instance in the parameter.
        /// </summary>
        /// <param name="dataReader">The wrapped IDataReader instance</param>
        public CustomDataReaderBase(IDataReader dataReader)
        {
            this.dataReader = dataReader;
        }

        /// <summary>
        /// Closes the dataReader
        /// </summary>
        public virtual void Close()
        {
            if (dataReader == null)
                return;
            dataReader.Close();
        }

        /// <summary>
        /// Returns the depth of the dataReader
        /// </summary>
        public virtual int Depth
        {
            get
            {
                if (dataReader == null)
                    return Int32.MinValue;
                return dataReader.Depth;
            }
        }

        /// <summary>
        /// Return the table schema of the dataReader
        /// </summary>
        /// <returns>The DataTable retured has no rows, only table column associated meta info</returns>
        public virtual DataTable GetSchemaTable()
        {
            if (dataReader == null)
                return new DataTable();
            return dataReader.GetSchemaTable();
        }

        /// <summary>
        /// Returns whether the DataReader is closed
        /// </summary>
        public virtual bool IsClosed
        {
            get
            {
                if (dataReader == null)
                    return true;
                return dataReader.IsClosed;
            }
        }

        /// <summary>
        /// Advances the data reader to the next result set
        /// </summary>
        /// <returns>True if there are more result sets; otherwise false</returns>
        public virtual bool NextResult()
        {
            if (dataReader == null)
                return false;
            return dataReader.NextResult();
        }

        /// <summary>
        /// Reads the very next row from the results set of DataReader, and returns true for success; if no more rows are available, returns false;
        /// </summary>
        /// <returns>Returns true when there's at least a record read out, otherwise false</returns>
        public virtual bool Read()
        {
            if (dataReader == null)
                return false;
            return dataReader.Read();
        }

        /// <summary>
        /// Returns the count of records affected by the statement executed in association with the DataReader
        /// </summary>
        public virtual int RecordsAffected
        {
            get
            {
                if (dataReader == null)
                    return Int32.MinValue;
                return dataReader.RecordsAffected;
            }
        }

        /// <summary>
        /// Releases all the unmanaged resources taken when creating DataReader
        /// </summary>
        public virtual void Dispose()
        {
            if (dataReader == null)
                return;
            dataReader.Dispose();
        }

        /// <summary>
        /// Returns the count of columns retrieved
        /// </summary>
        public virtual int FieldCount
        {
            get
            {
                if (dataReader == null)
                    return Int32.MinValue;
                return dataReader.FieldCount;
            }
        }

        /// <summary>
        /// Returns a boolean indicator just like DataRow
        /// </summary>
        /// <param name="i">The column index of given column name</param>
        /// <returns>The boolean value of the given row; false when no reader is wrapped</returns>
        public virtual bool GetBoolean(int i)
        {
            if (dataReader == null)
                return false;
            return dataReader.GetBoolean(i);
        }

        /// <summary>
        /// Returns a byte value of the given column, just like DataRow
        /// </summary>
        /// <param name="i">The column index of the given column name</param>
        /// <returns>A byte value of the given cell; zero when no reader is wrapped</returns>
        public virtual byte GetByte(int i)
        {
            if (dataReader == null)
                return 0x0;
            return dataReader.GetByte(i);
        }

        /// <summary>
        /// Gets the value retrieved in current row out of DataReader
        /// </summary>
        /// <param name="i">The column index of the target column</param>
        public virtual long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            if (dataReader == null)
                return 0L;
            return dataReader.GetBytes(i, fieldOffset, buffer, bufferoffset, length);
        }

        /// <summary>
        /// Returns the char value of the give column
        /// </summary>
        /// <param name="i">The column index of th given column name</param>
        /// <returns>The char value of the given column; null char, '\0', when no reader is wrapped</returns>
        public virtual char GetChar(int i)
        {
            if (dataReader == null)
                return '\0';
            return dataReader.GetChar(i);
        }

        /// <summary>
        /// Returns the chars of the given column as an array into a buffer
        /// </summary>
        /// <param name="i">The column index of the given column</param>
        /// <param name="buffer">The buffer to store the chars gotten from the column</param>
        /// <param name="length">The length of the char array</param>
        public virtual long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            if (dataReader == null)
                return 0L;
            return dataReader.GetChars(i, fieldoffset, buffer, bufferoffset, length);
        }

        /// <summary>
        /// Returns a IDataReader for the given column
        /// </summary>
        /// <param name="i">The column index of the given column</param>
        /// <returns>Returns a intance of IDataReader</returns>
        public virtual IDataReader GetData(int i)
        {
            if (dataReader == null)
                return null;
            return dataReader.GetData(i);
        }

        /// <summary>
        /// Returns the database specific type name of the given column
        /// </summary>
        /// <param name="i">The column index of the given column</param>
        /// <returns>The database specific type name of the given column; null when no reader is wrapped</returns>
        public virtual string GetDataTypeName(int i)
        {
            if (dataReader == null)
                return null;
            return dataReader.GetDataTypeName(i);
        }

        /// <summary>
        /// Returns the DateTime value of the given column
        /// </summary>
        /// <param name="i">The column index of the given column</param>
        /// <returns>The DateTime value of the given column; default(DateTime) when no reader is wrapped</returns>
        public virtual DateTime GetDateTime(int i)
        {
            if (dataReader == null)
                return new DateTime();
            return dataReader.GetDateTime(i);
        }

        /// <summary>
        /// Returns the decimal value of the given column, usually utilized by Financial scenario
        /// </summary>
        /// <param name="i">The column index of the given column</param>
        /// <returns>The decimal vaule of the given column; new decimal(0) when no reader is wrapped</returns>
        public virtual decimal GetDecimal(int i)
        {
            if (dataReader == null)
                return new decimal(0);
            return dataReader.GetDecimal(i);
        }

        /// <summary>
        /// Return the double value of the given column
        /// </summary>
        /// <param name="i">The column index of the given column</param>
        /// <returns>The double value of the given column; 0 when no reader is wrapped</returns>
        public virtual double GetDouble(int i)
        {
            if (dataReader == null)
                return 0.0;
            return dataReader.GetDouble(i);
        }

        /// <summary>
        /// Returns the type of the given column
        /// </summary>
        /// <param name="i">The column index of the given column</param>
        /// <returns>The type of the given column; null when no reader is wrapped</returns>
        public virtual Type GetFieldType(int i)
        {
            if (dataReader == null)
                return null;
            return dataReader.GetFieldType(i);
        }

        /// <summary>
        /// Returns the float value of the given column
        /// </summary>
        /// <param name="i">The column index of the given column</param>
        /// <returns>The float value of the given column; 0 when no reader is wrapped</returns>
        public virtual float GetFloat(int i)
        {
            if (dataReader == null)
                return 0.0f;
            return dataReader.GetFloat(i);
        }

        /// <summary>
        /// Returns the Guid value of the given column
        /// </summary>
        /// <param name="i">The column index of the given column</param>
        /// <returns>The Guid value of the given column; default(Guid) when no reader is wrapped</returns>
        public virtual Guid GetGuid(int i)
        {
            if (dataReader == null)
                return new Guid();
            return dataReader.GetGuid(i);
        }
        
        /// <summary>
        /// Returns the short value of the given column
        /// </summary>
        /// <param name="i">The column index of the given column</param>
        /// <returns>The short value of the given column; 0 when no reader is wrapped</returns>
        public virtual short GetInt16(int i)
        {
            if (dataReader == null)
                return 0;
            return dataReader.GetInt16(i);
        }

        /// <summary>
        /// Returns the int value of the given column
        /// </summary>
        /// <param name="i">The column index of the given column</param>
        /// <returns>The int value of the given column; 0 when no reader is wrapped</returns>
        public virtual int GetInt32(int i)
        {
            if (dataReader == null)
                return 0;
            return dataReader.GetInt32(i);
        }

        /// <summary>
        /// Returns the long value of the given column
        /// </summary>
        /// <param name="i">The column index of the given column</param>
        /// <returns>The long value of the given column; 0 when no reader is wrapped</returns>
        public virtual long GetInt64(int i)
        {
            if (dataReader == null)
                return 0L;
            return dataReader.GetInt64(i);
        }

        /// <summary>
        /// Returns the name of the given column
        /// </summary>
        /// <param name="i">The column index of the given column</param>
        /// <returns>The column name; null when no reader is wrapped</returns>
        public virtual string GetName(int i)
        {
            if (dataReader == null)
                return null;
            return dataReader.GetName(i);
        }

        /// <summary>
        /// Returns the index of the given column name
        /// </summary>
        /// <param name="name">The name of the given column</param>
        /// <returns>The index of the given column; 0 when no reader is wrapped</returns>
        public virtual int GetOrdinal(string name)
        {
            if (dataReader == null)
                return 0;
            return dataReader.GetOrdinal(name);
        }

        /// <summary>
        /// Returns the string value of the given column
        /// </summary>
        /// <param name="i">The column index of the given column</param>
        /// <returns>The string value of the given cell; null when no reader is wrapped</returns>
        public virtual string GetString(int i)
        {
            if (dataReader == null)
                return null;
            return dataReader.GetString(i);
        }

        /// <summary>
        /// Returns the cell value of the given column
        /// </summary>
        /// <param name="i">The column index of the given column</param>
        /// <returns>The object value of the given cell; null when no reader is wrapped</returns>
        public virtual object GetValue(int i)
        {
            if (dataReader == null)
                return null;
            return dataReader.GetValue(i);
        }

        /// <summary>
        /// Returns the cell values of the current row
        /// </summary>
        /// <param name="values">The object array to store the cell values of the current row</param>
        /// <returns>The count of filler into the given object array</returns>
        public virtual int GetValues(object[] values)
        {
            if (dataReader == null)
                return 0;
            return dataReader.GetValues(values);
        }

        /// <summary>
        /// Returns whether the given column contains DB.NULL as its value
        /// </summary>
        /// <param name="i">The column index of the given column</param>
        /// <returns>True when given column value is DB.NULL, otherwise false</returns>
        public virtual bool IsDBNull(int i)
        {
            if (dataReader == null)
                return false;
            return dataReader.IsDBNull(i);
        }

        /// <summary>
        /// Returns the column value of the filed with the name; an indexer for IDataReader instance
        /// </summary>
        /// <param name="name">The column name of the interested column</param>
        /// <returns>The column value of the given column name</returns>
        public virtual object this[string name]
        {
            get 
            {
                if (dataReader == null)
                    return null;
                return dataReader[name];
            }
        }

        /// <summary>
        /// Returns the column value of the filed with the column index; an indexer for IDataReader instance
        /// </summary>
        /// <param name="i">The column index of the interested column</param>
        /// <returns>The column value of the given column index</returns>
        public virtual object this[int i]
        {
            get 
            {
                if (dataReader == null)
                    return null;
                return dataReader[i];
            }
        }

        /// <summary>
        /// The real DataReader instance in effect when doing queries
        /// </summary>
        protected IDataReader dataReader;
    }
}
