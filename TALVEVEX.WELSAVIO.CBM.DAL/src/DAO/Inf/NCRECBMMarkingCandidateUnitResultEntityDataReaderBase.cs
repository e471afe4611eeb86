/*
 * Bridges the untyped reader contract to a typed one: ReadObject forwards to the abstract
 * ReadMarkingCandidateUnitResult, which each subclass supplies for the wrapped data reader.
 */
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Reader;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf
{
	public abstract class NCRECBMMarkingCandidateUnitResultEntityDataReaderBase : ObjectDataReaderBase
	{
		public abstract WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT ReadMarkingCandidateUnitResult();

		public NCRECBMMarkingCandidateUnitResultEntityDataReaderBase(IDataReader dataReader) : base(dataReader){}

		public override object ReadObject()
		{
			return ReadMarkingCandidateUnitResult();
		}
	}
}
