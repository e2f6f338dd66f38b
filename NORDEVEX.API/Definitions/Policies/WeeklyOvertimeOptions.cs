/*
 * WeeklyOvertimeOptions holds the weekly overtime settings of a policy: whether weekly rules
 * apply, whether the period is biweekly, a week-days value and a timecard close time.
 */
using System;

namespace NORDEVEX.API.Definitions.Policies
{
    public class WeeklyOvertimeOptions
    {
        private bool closeTimecard;
        /// <summary>
        /// closeTimecardAt is a non-nullable DateTime that reads DateTime.MinValue until set, and
        /// it is stored regardless of the closeTimecard flag.
        /// </summary>
        private DateTime closeTimecardAt;
        /// <summary>
        /// isBiweekly and useWeekly start true and weekDays starts at 1, so a new instance already
        /// has these settings rather than false and 0.
        /// </summary>
        private bool isBiweekly = true;
        private bool useWeekly = true;
        private int weekDays = 1;

        public bool CloseTimecard
        {
            get
            {
                return this.closeTimecard;
            }
            set
            {
                this.closeTimecard = value;
            }
        }

        public DateTime CloseTimecardAt
        {
            get
            {
                return this.closeTimecardAt;
            }
            set
            {
                this.closeTimecardAt = value;
            }
        }

        public bool IsBiweekly
        {
            get
            {
                return this.isBiweekly;
            }
            set
            {
                this.isBiweekly = value;
            }
        }

        public bool UseWeekly
        {
            get
            {
                return this.useWeekly;
            }
            set
            {
                this.useWeekly = value;
            }
        }

        public int WeekDays
        {
            get
            {
                return this.weekDays;
            }
            set
            {
                this.weekDays = value;
            }
        }
    }
}
