/*
 * Supplies the concrete reader for candidate unit result rows: each read hands the wrapped data
 * reader to the entity's own row mapper, so column handling stays in the entity.
 */
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using System.Data;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.MSSQL
{
	public class EntLibNCRECBMMarkingCandidateUnitResultEntityDataReader : NCRECBMMarkingCandidateUnitResultEntityDataReaderBase
	{
		public EntLibNCRECBMMarkingCandidateUnitResultEntityDataReader(IDataReader dataReader) : base(dataReader) { }

		public override WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT ReadMarkingCandidateUnitResult()
		{
			return WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.ReadFromDataReader(dataReader);
		}
	}
}
