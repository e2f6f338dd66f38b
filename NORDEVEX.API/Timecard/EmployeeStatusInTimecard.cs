/*
 * EmployeeStatusInTimecard records a status code, a date and a policy id, and is the base of
 * EmployeeStatus.
 */
using System;

namespace NORDEVEX.API.Timecard
{
    public class EmployeeStatusInTimecard
    {
        private DateTime date;
        private int policyId;
        private int status;

        public DateTime Date
        {
            get
            {
                return this.date;
            }
            set
            {
                this.date = value;
            }
        }

        public int PolicyId
        {
            get
            {
                return this.policyId;
            }
            set
            {
                this.policyId = value;
            }
        }

        /// <summary>
        /// Status is a plain int code that reads 0 until set. None of the three members has an
        /// Ignore mapping, so an incoming struct must carry all of them.
        /// </summary>
        public int Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }
    }
}
