/*
 * Holds one choice-interaction row: prompt and body text, a choice limit, a column count, a
 * random-sort flag, a layout direction and the DIV_VAL partition. The static readers build
 * instances from IDataReader rows through SQLValue conversions. ReadFromDataReader maps the
 * current row without moving the reader. MakeFromDataReader advances once and maps at most one
 * row, and MakeAllFromDataReader drains the remaining rows into a list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
    public class CBT_QB_CHOICE_INTERACTION
    {
        /// <summary>
        /// Leaves every property at its default. ReadFromDataReader uses it before filling the
        /// columns.
        /// </summary>
        public CBT_QB_CHOICE_INTERACTION()
        {
        }

        public CBT_QB_CHOICE_INTERACTION(
            System.String sid,
            System.Int32 maxChoices,
            System.String prompt,
            System.String body,
            System.Int32 columnCount,
            System.Boolean allowRandomSort,
            System.Int32 choiceLayoutDirection,
            System.String divVal)
        {
            this.SID = sid;
            this.MAX_CHOICES = maxChoices;
            this.PROMPT = prompt;
            this.BODY = body;
            this.COLUMN_COUNT = columnCount;
            this.ALLOW_RANDOM_SORT = allowRandomSort;
            this.CHOICE_LAYOUT_DIRECTION = choiceLayoutDirection;
            this.DIV_VAL = divVal;
        }

        /// <summary>
        /// Maps the reader's current row by column name. The caller must already have called Read,
        /// and every column named here is expected in the result set.
        /// </summary>
        public static CBT_QB_CHOICE_INTERACTION ReadFromDataReader(System.Data.IDataReader reader)
        {
            CBT_QB_CHOICE_INTERACTION entity = new CBT_QB_CHOICE_INTERACTION();
            {
                entity.SID = SQLValue.GetString(reader["SID"]);
                entity.MAX_CHOICES = SQLValue.GetInt(reader["MAX_CHOICES"]);
                entity.PROMPT = SQLValue.GetString(reader["PROMPT"]);
                entity.BODY = SQLValue.GetString(reader["BODY"]);
                entity.COLUMN_COUNT = SQLValue.GetInt(reader["COLUMN_COUNT"]);
                entity.ALLOW_RANDOM_SORT = SQLValue.GetBoolean(reader["ALLOW_RANDOM_SORT"]);
                entity.CHOICE_LAYOUT_DIRECTION = SQLValue.GetInt(reader["CHOICE_LAYOUT_DIRECTION"]);
                entity.DIV_VAL = SQLValue.GetString(reader["DIV_VAL"]);
            }
            return entity;
        }

        public static CBT_QB_CHOICE_INTERACTION MakeFromDataReader(System.Data.IDataReader reader)
        {
            // Returns null when no row is left, so a missing row can be told apart from a found
            // one. Otherwise only the first row is consumed.
            if (reader.Read() == false)
            {
                return null;
            }
            return ReadFromDataReader(reader);
        }

        public static List<CBT_QB_CHOICE_INTERACTION> MakeAllFromDataReader(System.Data.IDataReader reader)
        {
            List<CBT_QB_CHOICE_INTERACTION> entities = new List<CBT_QB_CHOICE_INTERACTION>();
            // Starts from the reader's current position, so rows the caller has already consumed
            // are left out. An empty result yields an empty list, never null.
            while (reader.Read())
            {
                entities.Add(ReadFromDataReader(reader));
            }
            return entities;
        }

        /// <summary>
        /// SID
        /// </summary>
        public virtual System.String SID { get; set; }

        /// <summary>
        /// MAX_CHOICES
        /// </summary>
        public virtual System.Int32 MAX_CHOICES { get; set; }

        /// <summary>
        /// PROMPT
        /// </summary>
        public virtual System.String PROMPT { get; set; }

        /// <summary>
        /// BODY
        /// </summary>
        public virtual System.String BODY { get; set; }

        /// <summary>
        /// COLUMN_COUNT
        /// </summary>
        public virtual System.Int32 COLUMN_COUNT { get; set; }

        /// <summary>
        /// ALLOW_RANDOM_SORT
        /// </summary>
        public virtual System.Boolean ALLOW_RANDOM_SORT { get; set; }

        /// <summary>
        /// CHOICE_LAYOUT_DIRECTION
        /// </summary>
        public virtual System.Int32 CHOICE_LAYOUT_DIRECTION { get; set; }

        /// <summary>
        /// DIV_VAL
        /// </summary>
        public virtual System.String DIV_VAL { get; set; }

    }
}
