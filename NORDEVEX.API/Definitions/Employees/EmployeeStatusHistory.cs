/*
 * EmployeeStatusHistory pairs one employee id with an array of EmployeeStatus entries.
 */
namespace NORDEVEX.API.Definitions.Employees
{
    public class EmployeeStatusHistory
    {
        private int employeeId;
        private EmployeeStatus[] statuses;

        public int EmployeeId
        {
            get
            {
                return this.employeeId;
            }
            set
            {
                this.employeeId = value;
            }
        }

        /// <summary>
        /// The array starts null and is stored as given; its order and length come from whoever
        /// fills it.
        /// </summary>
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
