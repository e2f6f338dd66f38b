/*
 * Groups the hour-bank settings of a policy as plain get/set properties, with UseBank as the
 * on/off flag. Every number starts at zero and every flag starts false; the bank start date is the
 * only member with another default.
 */
using System;

namespace NORDEVEX.API.Definitions.Policies
{
    public class BankOptions
    {
        private double adjustBank;
        public double AdjustBank
        {
            get { return adjustBank; }
            set { adjustBank = value; }
        }
        private double bankHoursMax;
        public double BankHoursMax
        {
            get { return bankHoursMax; }
            set { bankHoursMax = value; }
        }
        private bool bankHoursOTRate;
        public bool BankHoursOTRate
        {
            get { return bankHoursOTRate; }
            set { bankHoursOTRate = value; }
        }
        private int bankPayPeriod;
        public int BankPayPeriod
        {
            get { return bankPayPeriod; }
            set { bankPayPeriod = value; }
        }
        /// <summary>
        /// Computed once from the local clock when the object is constructed: January 1 of the
        /// construction year at midnight. An instance built on any day of a year therefore starts
        /// its bank on that year's first day until the value is overwritten.
        /// </summary>
        private DateTime bankStartDate = new DateTime(DateTime.Now.Year, 1,1);
        public DateTime BankStartDate
        {
            get { return bankStartDate; }
            set { bankStartDate = value; }
        }
        private bool payBankHours;
        public bool PayBankHours
        {
            get { return payBankHours; }
            set { payBankHours = value; }
        }
        private bool useBank;

        public bool UseBank
        {
            get { return useBank; }
            set { useBank = value; }
        }

    }
}
