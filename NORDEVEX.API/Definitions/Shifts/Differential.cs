/*
 * Shift differential record made of a double Amount, an int DaysOfWeek and Mode, and a From/To
 * DateTime pair. It runs no logic, so it does not check whether From precedes To. Unset DateTimes
 * stay DateTime.MinValue, and the other fields stay at zero.
 */
using System;
using System.Linq;

namespace NORDEVEX.API.Definitions.Shifts
{
    public class Differential
    {
        public double Amount
        {
            get { return amount; }
            set { amount = value; }
        }

        public int DaysOfWeek
        {
            get { return daysOfWeek; }
            set { daysOfWeek = value; }
        }

        /// <summary>
        /// From and To are plain DateTime values with nothing to keep them in order, so any
        /// ordering rule belongs to whoever reads them.
        /// </summary>
        public DateTime From
        {
            get { return from; }
            set { from = value; }
        }

        public int Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        public DateTime To
        {
            get { return to; }
            set { to = value; }
        }

        private double amount;
        private int daysOfWeek;
        private DateTime from;
        private int mode;
        private DateTime to;
    }
}
