/*
 * Holds one marking-assessment row and converts it both ways: IDataReader rows become entities,
 * and entities map to and from the NCREMKAssessment model. ReadFromDataReader maps the current
 * row, while MakeFromDataReader and MakeAllFromDataReader advance the reader for one row or for
 * all rows. The MK_TESTING column holds only an identifier. It becomes a full testing object only
 * when a lookup source is passed to MakeMarkingAssessmentFromEntity.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Entity
{
    using System.Data;
    using System.Data.SqlClient;
    using TALVEVEX.WELSAVIO.CBM.Model;
    using TelleRio.SubSystem.CBT.DAL.Util;    

    public class WELSAVIO_CBM_MARKING_ASSESSMENT
    {
        public WELSAVIO_CBM_MARKING_ASSESSMENT() { }

        public WELSAVIO_CBM_MARKING_ASSESSMENT(String sid, String mkTesting, String name, String code, Boolean manual_exist_state,String tr_assessment_sid)
            : this()
        {
            this.SID = sid;
            this.MK_TESTING = mkTesting;
            this.NAME = name;
            this.CODE = code;
            this.MANUAL_EXIST_STATE = manual_exist_state;
            this.TR_ASSESSMENT_SID = tr_assessment_sid;
        }

        /// <summary>
        /// Maps the current row by column name through SQLValue. The reader must already be on a
        /// row that has all six columns, and this method does not advance it.
        /// </summary>
        public static WELSAVIO_CBM_MARKING_ASSESSMENT ReadFromDataReader(IDataReader reader)
        {
            return new WELSAVIO_CBM_MARKING_ASSESSMENT()
            {
                                 
                                SID = SQLValue.GetString(reader["SID"]),
                                MK_TESTING = SQLValue.GetString(reader["MK_TESTING"]),
                                NAME = SQLValue.GetString(reader["NAME"]),
                                CODE = SQLValue.GetString(reader["CODE"]),
                                MANUAL_EXIST_STATE = SQLValue.GetBoolean(reader["MANUAL_EXIST_STATE"]),
                                TR_ASSESSMENT_SID=SQLValue.GetString(reader["TR_ASSESSMENT_SID"])
                            };
        }

        /// <summary>
        /// Advances once and returns null when no row is left; otherwise it maps the first row and
        /// leaves later rows unread.
        /// </summary>
        public static WELSAVIO_CBM_MARKING_ASSESSMENT MakeFromDataReader(IDataReader reader)
        {
            return reader.Read() ? WELSAVIO_CBM_MARKING_ASSESSMENT.ReadFromDataReader(reader) : null;
        }

        /// <summary>
        /// Consumes every remaining row in order; an empty result set gives an empty list, never
        /// null.
        /// </summary>
        public static List<WELSAVIO_CBM_MARKING_ASSESSMENT> MakeAllFromDataReader(IDataReader reader)
        {
            List<WELSAVIO_CBM_MARKING_ASSESSMENT> result = new List<WELSAVIO_CBM_MARKING_ASSESSMENT>();
            while (reader.Read())
            {
                result.Add(WELSAVIO_CBM_MARKING_ASSESSMENT.ReadFromDataReader(reader));
            }
            return result;
        }

        /// <summary>
        /// A null entity gives null. SID, name and code go through the constructor, and the other
        /// values are assigned afterwards.
        /// </summary>
        public static NCREMKAssessment MakeMarkingAssessmentFromEntity(WELSAVIO_CBM_MARKING_ASSESSMENT entity_MarkingAssessment, INCREMKTestingSource markingTestingSource = null)
        {
            if (entity_MarkingAssessment == null)
                return null;
            NCREMKAssessment ncm_Assessment = new NCREMKAssessment(entity_MarkingAssessment.SID, entity_MarkingAssessment.NAME, entity_MarkingAssessment.CODE);
            ncm_Assessment.ManualExistState = entity_MarkingAssessment.MANUAL_EXIST_STATE;
            ncm_Assessment.TRAssessmentSID = entity_MarkingAssessment.TR_ASSESSMENT_SID;
            // Without a source, MarkingTesting is not assigned here, and the MK_TESTING identifier
            // is not carried into the model.
            if (null != markingTestingSource)
            {
                ncm_Assessment.MarkingTesting = markingTestingSource.GetMKTestingBySID(entity_MarkingAssessment.MK_TESTING);
            }
            return ncm_Assessment;
        }


        /// <summary>
        /// Reverse of MakeMarkingAssessmentFromEntity; a null model gives null.
        /// </summary>
        public static WELSAVIO_CBM_MARKING_ASSESSMENT MakeEntityFromMarkingAssessment(NCREMKAssessment markingAssessment)
        {
            if (markingAssessment == null)
                return null;

            WELSAVIO_CBM_MARKING_ASSESSMENT entity_ncm_Assessment = new WELSAVIO_CBM_MARKING_ASSESSMENT(
                markingAssessment.SID,
                markingAssessment.GetMarkingTestingSID(),
                markingAssessment.Name,
                markingAssessment.Code,
                markingAssessment.ManualExistState,
                markingAssessment.TRAssessmentSID);
            return entity_ncm_Assessment;
        }

        public virtual String SID { get; set; }
        public virtual String MK_TESTING { get; set; }
        public virtual String NAME { get; set; }
        public virtual String CODE { get; set; }
        public virtual Boolean MANUAL_EXIST_STATE { get; set; }
        public virtual String TR_ASSESSMENT_SID { get; set; }
    }

}
