/*
 * Department adds no members of its own; its bill rate, wage and number all come from
 * JobDepartmentBase.
 */
namespace NORDEVEX.API.Definitions
{
    public class Department : JobDepartmentBase
    {
    }
}
