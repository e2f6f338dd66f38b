/*
 * EmployeeWithStatus is a full Employee plus an optional EmployeeStatus array, which an incoming
 * struct may omit under the Ignore mapping.
 */
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions.Employees
{
    public class EmployeeWithStatus : Employee
    {
        private EmployeeStatus[] statuses;

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public EmployeeStatus[] Statuses
        {
            get
            {
                return this.statuses;
            }
            set
            {
                this.statuses = value;
            }
        }
    }
}
