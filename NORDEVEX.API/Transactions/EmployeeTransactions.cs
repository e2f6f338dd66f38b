/*
 * Groups one employee ID with that employee's Punch array; ITransactionApi.GetTransactions returns
 * an array of these.
 */
using NORDEVEX.API.Timecard;

namespace NORDEVEX.API.Transactions
{
    public class EmployeeTransactions
    {
        public int EmployeeId
        {
            get { return employeeId; }
            set { employeeId = value; }
        }

        public Punch[] Transactions
        {
            get { return transactions; }
            set { transactions = value; }
        }
        private int employeeId;
        /// <summary>
        /// No initialiser, so Transactions is null, not an empty array, until assigned.
        /// </summary>
        private Punch[] transactions;
    }
}
