/*
 * Job adds no members; its data all comes from JobDepartmentBase.
 */
namespace NORDEVEX.API.Definitions
{
    public class Job : JobDepartmentBase
    {
        public Job()
        {
        }
    }
}
