/*
 * Contract for running a test arrangement and returning its assignment result.
 */
namespace TelleRio.Biz.Model.TestArrange
{
    public interface ITestArrangeAssign
    {
        BaseTestArrangeAssignResult AssignArrange();
    }
}
