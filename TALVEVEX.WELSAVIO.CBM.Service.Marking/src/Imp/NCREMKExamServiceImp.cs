/*
 * Reads marking exams through a DAO taken from the injected factory. Each call asks the factory
 * for a DAO, loads the entity or entity list, and converts it to the model with
 * WELSAVIO_CBM_MARKING_EXAM.MakeMarkingExamFromEntity. A TR exam SID is treated as the exam's own
 * SID.
 */
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    public class NCREMKExamServiceImp : INCREMKExamService
    {
        public NCREMKExamServiceImp( INCRECBMMKDAOFactory cbmMarkingDAOFactory )
        {
            this.cbmMarkingDAOFactory = cbmMarkingDAOFactory;
        }

        protected INCRECBMMKExamDAO GetCBMMarkingExamDAO( )
        {
            // The factory is asked again on every call; nothing is held between calls.
            return cbmMarkingDAOFactory.GetCBMMarkingExamDAO( );
        }

        #region INCREMKExamService 成员

        public NCREMKExam GetMKExamBySID( string mkExamSID )
        {
            INCRECBMMKExamDAO dao = GetCBMMarkingExamDAO( );

            // The entity goes straight to the converter, so any null handling is left to the DAO
            // and the converter.
            WELSAVIO_CBM_MARKING_EXAM entity = dao.LoadMarkingExamBySID( mkExamSID );

            return WELSAVIO_CBM_MARKING_EXAM.MakeMarkingExamFromEntity( entity );
        }

        #endregion

        /// <summary>
        /// 顺序访问API.
        /// 取得第一个阅卷考试模型.
        /// 如果不存在任何阅卷考试,则返回空.
        /// </summary>
        /// <returns></returns>
        public NCREMKExam GetMKExamByFirst( )
        {
            INCRECBMMKExamDAO dao = GetCBMMarkingExamDAO( );

            // "First" means element 0 of whatever order the DAO returns.
            List<WELSAVIO_CBM_MARKING_EXAM> entities = dao.LoadMarkingExams( );
            //没有找到
            if ( entities.Count == 0 )
            {
                return null;
            }

            //找到
            return WELSAVIO_CBM_MARKING_EXAM.MakeMarkingExamFromEntity( entities[0] );
        }


        public NCREMKExam GetMKExamByTRExamSID( string trExamSID )
        {
            // The TR exam SID is used directly as the marking exam SID.
            return GetMKExamBySID( trExamSID );
        }

        private INCRECBMMKDAOFactory cbmMarkingDAOFactory;
    }
}
