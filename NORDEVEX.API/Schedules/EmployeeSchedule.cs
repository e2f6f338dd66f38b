/*
 * EmployeeSchedule pairs one employee id with the array of Schedule entries for that employee.
 */
namespace NORDEVEX.API.Schedules
{
    public class EmployeeSchedule
    {
        private int employeeId;
        private Schedule[] schedules;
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
        /// Starts null; entries are stored as given, with no sorting or date check.
        /// </summary>
        public Schedule[] Schedules
        {
            get
            {
                return this.schedules;
            }
            set
            {
                this.schedules = value;
            }
        }
    }
}
