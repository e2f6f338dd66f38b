/*
 * EmployeeShort is the light employee record: it extends BaseDefinition with last, middle and full
 * names and a badge, and Employee builds on it.
 */
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions.Employees
{
    public class EmployeeShort : NORDEVEX.API.Definitions.BaseDefinition
    {
        private string lastName;
        private string middleName;
        private string fullName;
        private string badge;

        public string LastName
        {
            get
            {
                return this.lastName;
            }
            set
            {
                this.lastName = value;
            }
        }

        /// <summary>
        /// Under the Ignore mapping, the middle name may be absent from an incoming struct.
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string MiddleName
        {
            get
            {
                return this.middleName;
            }
            set
            {
                this.middleName = value;
            }
        }

        /// <summary>
        /// FullName is stored separately and is not computed from Name, MiddleName and LastName, so
        /// it reflects only what was last assigned.
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string FullName
        {
            get
            {
                return this.fullName;
            }
            set
            {
                this.fullName = value;
            }
        }

        public string Badge
        {
            get
            {
                return this.badge;
            }
            set
            {
                this.badge = value;
            }
        }
    }
}
