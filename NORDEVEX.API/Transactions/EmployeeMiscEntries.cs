/*
 * Groups one employee ID with that employee's MiscEntry array; IMiscEntryApi.GetMiscTransactions
 * returns an array of these.
 */
using NORDEVEX.API.Timecard;

namespace NORDEVEX.API.Transactions
{
    public class EmployeeMiscEntries
    {
        public int EmployeeId
        {
            get { return employeeId; }
            set { employeeId = value; }
        }

        public MiscEntry[] MiscEntries
        {
            get { return miscEntries; }
            set { miscEntries = value; }
        }
        private int employeeId;
        /// <summary>
        /// No initialiser, so MiscEntries is null, not an empty array, until assigned.
        /// </summary>
        private MiscEntry[] miscEntries;
    }
}
