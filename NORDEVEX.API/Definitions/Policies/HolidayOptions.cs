/*
 * Holds holiday pay settings as plain properties, several of them with non-zero defaults.
 * UseHolidays starts true, AddHours and UnworkedDaysAddHours both start at 8, QualifyMinDays
 * starts at 90, and PayRateWhenWorked starts at 1. All other members start at their type defaults.
 */
using System;
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions.Policies
{
    public class HolidayOptions
    {
        private double addHours = 8;
        public double AddHours
        {
            get { return addHours; }
            set { addHours = value; }
        }
        private bool applyNotSheduled;

        public bool ApplyNotSheduled
        {
            get { return applyNotSheduled; }
            set { applyNotSheduled = value; }
        }
        private bool hoursTowardOT;

        public bool HoursTowardOT
        {
            get { return hoursTowardOT; }
            set { hoursTowardOT = value; }
        }
        /// <summary>
        /// Starts at 0 while MultiplyHoursEnabled starts false. The class does not link the two, so
        /// setting one leaves the other unchanged.
        /// </summary>
        private double multiplyHours;

        public double MultiplyHours
        {
            get { return multiplyHours; }
            set { multiplyHours = value; }
        }
        private bool multiplyHoursEnabled;

        public bool MultiplyHoursEnabled
        {
            get { return multiplyHoursEnabled; }
            set { multiplyHoursEnabled = value; }
        }
        private int payRateWhenWorked = 1;
        public int PayRateWhenWorked
        {
            get { return payRateWhenWorked; }
            set { payRateWhenWorked = value; }
        }
        private int qualifyMinDays = 90;
        public int QualifyMinDays
        {
            get { return qualifyMinDays; }
            set { qualifyMinDays = value; }
        }
        /// <summary>
        /// Declared as an int, not a bool, and starts at 0; no values for it are defined in this
        /// class.
        /// </summary>
        private int requireWorkSched;

        public int RequireWorkSched
        {
            get { return requireWorkSched; }
            set { requireWorkSched = value; }
        }
        private bool reset;

        public bool Reset
        {
            get { return reset; }
            set { reset = value; }
        }
        /// <summary>
        /// Not initialized, so it holds DateTime.MinValue until set. The Reset flag beside it
        /// starts false.
        /// </summary>
        private DateTime resetTime;

        public DateTime ResetTime
        {
            get { return resetTime; }
            set { resetTime = value; }
        }
        private double unworkedDaysAddHours = 8;
        ///<summary>
        ///Hours will be added for every scheduled day during the week of holiday if no hours were worked.
        ///</summary>
        public double UnworkedDaysAddHours
        {
            get { return unworkedDaysAddHours; }
            set { unworkedDaysAddHours = value; }
        }
        private bool useHolidays = true;

        public bool UseHolidays
        {
            get { return useHolidays; }
            set { useHolidays = value; }
        }
    }
}
