/*
 * Holds consecutive-day overtime settings: an array of ConsecutiveDay entries plus three flags. By
 * default UseConsecutiveDays is off while Reset and SplitQualifyDay are on.
 */
namespace NORDEVEX.API.Definitions.Policies
{
    public class ConsecutiveOvertimeOptions
    {
        /// <summary>
        /// Left null until assigned, since nothing here creates an empty array, so code reading it
        /// has to allow for null.
        /// </summary>
        private ConsecutiveDay[] consecutiveOvertime;
        public ConsecutiveDay[] ConsecutiveOvertime
        {
            get { return consecutiveOvertime; }
            set { consecutiveOvertime = value; }
        }
        /// <summary>
        /// Defaults to true, unlike the Reset flag in DailyOvertime, which defaults to false.
        /// </summary>
        private bool reset = true;
        public bool Reset
        {
            get { return reset; }
            set { reset = value; }
        }
        private bool splitQualifyDay = true;
        ///<summary>
        ///If hours overlap into the following day should it be split.
        ///</summary>
        public bool SplitQualifyDay
        {
            get { return splitQualifyDay; }
            set { splitQualifyDay = value; }
        }
        private bool useConsecutiveDays;

        public bool UseConsecutiveDays
        {
            get { return useConsecutiveDays; }
            set { useConsecutiveDays = value; }
        }
    }
}
