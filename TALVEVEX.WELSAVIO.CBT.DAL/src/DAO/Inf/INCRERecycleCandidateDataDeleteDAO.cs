/*
 * Declares the queries and the delete used to remove recycled candidate data. There are two query
 * families, ZKZH and candidate, each scoped to a whole testing, a province, a test centre or a
 * test room. Each query returns a string. A final method deletes stat traces by SID.
 */
namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    public interface INCRERecycleCandidateDataDeleteDAO
    {
        string QueryZKZHDeleteCandidateDataByAll(string testingSID);

        string QueryZKZHDeleteCandidateDataByProvince(string testingSID,string province);
        string QueryZKZHDeleteCandidateDataByTestCenter(string testingSID, string testCenter);
        string QueryZKZHDeleteCandidateDataByTestRoom(string testingSID, string testCenter, string testRoom);



        string QueryCandidateDeleteCandidateDataByAll(string testingSID);

        string QueryCandidateDeleteCandidateDataByProvince(string testingSID, string province);
        string QueryCandidateDeleteCandidateDataByTestCenter(string testingSID, string testCenter);
        string QueryCandidateDeleteCandidateDataByTestRoom(string testingSID, string testCenter, string testRoom);



        int DeleteStatTracesBySid(string sid);
    }
}
