/*
 * EmployeeTimecards pairs one employee id with an array of TimecardLine entries.
 */
namespace NORDEVEX.API.Timecard
{
    public class EmployeeTimecards
    {
        private int employeeId;
        private TimecardLine[] timecards;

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
        /// Starts null; the lines are stored as given, in whatever order the caller supplies.
        /// </summary>
        public TimecardLine[] Timecards
        {
            get
            {
                return this.timecards;
            }
            set
            {
                this.timecards = value;
            }
        }
    }
}
