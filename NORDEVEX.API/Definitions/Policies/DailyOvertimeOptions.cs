/*
 * DailyOvertimeOptions holds the daily overtime settings of a policy: whether daily rules apply,
 * whether hours accrue into the next day, a next-day start limit and an array of DailyOvertime
 * entries.
 */
namespace NORDEVEX.API.Definitions.Policies
{
    public class DailyOvertimeOptions
    {
        private bool accrueToNextDay;
        private DailyOvertime[] dailyOvertimes;
        /// <summary>
        /// Starts at 15, and useDaily starts true, so a new instance has daily overtime on with
        /// that limit; accrueToNextDay starts false.
        /// </summary>
        private double nextDayStartLimit = 15;
        private bool useDaily = true;

        public bool AccrueToNextDay
        {
            get
            {
                return this.accrueToNextDay;
            }
            set
            {
                this.accrueToNextDay = value;
            }
        }

        public DailyOvertime[] DailyOvertimes
        {
            get
            {
                return this.dailyOvertimes;
            }
            set
            {
                this.dailyOvertimes = value;
            }
        }

        public double NextDayStartLimit
        {
            get
            {
                return this.nextDayStartLimit;
            }
            set
            {
                this.nextDayStartLimit = value;
            }
        }

        public bool UseDaily
        {
            get
            {
                return this.useDaily;
            }
            set
            {
                this.useDaily = value;
            }
        }
    }
}
