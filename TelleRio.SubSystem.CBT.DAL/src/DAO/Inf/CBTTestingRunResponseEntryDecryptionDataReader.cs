using System;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.Reader;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// Reprsent a decrytion DataReader for CBTTestingRunResponseEntryDao, inherited from CustomDataReaderBase
    /// </summary>
    public class CBTTestingRunResponseEntryDecryptionDataReader : CustomDataReaderBase
    {
        public CBTTestingRunResponseEntryDecryptionDataReader(IDataReader dataReader)
            : base(dataReader)
        {
        }

        /// <summary>
        /// Returns whether the column is answer content in the table of cbt_tr_aap_page_response_entry
        /// </summary>
        /// <param name="name">Name of the column to be checked</param>
        /// <returns>True when the column is answer content, otherwise false</returns>
        protected bool IsAnswerContent(string name)
        {
            return string.Equals(name, "ANSWER_CONTENT");
        }

        /// <summary>
        /// Decrypt the given object value of a given column
        /// </summary>
        /// <param name="obj">The given object to be decrypted</param>
        /// <returns>The decrypted object</returns>
        protected object DecryptAnswerContent(object obj)
        {
            return CBT_TR_AAP_PAGE_RESPONSE_ENTRY.DecryptAnswerContentWithDES(Convert.ToString(obj));
        }

        /// <summary>
        /// Returns the decrytion object when the column to be queried is answer content of question paper as encrytion / decryption is a must,
        /// otherwise returns object without any modification
        /// </summary>
        public override object this[string name]
        {
            get
            {
                if (IsAnswerContent(name))
                {
                    return this.DecryptAnswerContent(base[name]);
                }
                else
                {
                    return base[name];
                }
            }
        }
    }
}
