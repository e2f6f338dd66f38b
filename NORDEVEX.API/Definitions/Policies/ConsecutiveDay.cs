/*
 * Plain holder for four doubles and two ints with unchecked setters, so any value is accepted,
 * including negative or zero counts; the class itself computes nothing from them.
 */
namespace NORDEVEX.API.Definitions.Policies
{
    public class ConsecutiveDay
    {
        public double DailyMin
        {
            get { return dailyMin; }
            set { dailyMin = value; }
        }

        public int DaysCount
        {
            get { return daysCount; }
            set { daysCount = value; }
        }

        public int OTLevel
        {
            get { return overtimeLevel; }
            set { overtimeLevel = value; }
        }

        public int OTLevelAfter
        {
            get { return overtimeLevelAfter; }
            set { overtimeLevelAfter = value; }
        }

        public double QualifyAfter
        {
            get { return qualifyAfter; }
            set { qualifyAfter = value; }
        }

        public double TotalMin
        {
            get { return totalMin; }
            set { totalMin = value; }
        }

        private double dailyMin;
        private int daysCount;
        /// <summary>
        /// Both overtime level fields start at 1 rather than 0, so a new instance reports level 1
        /// for each until a caller sets them.
        /// </summary>
        private int overtimeLevel = 1;
        private int overtimeLevelAfter = 1;
        private double qualifyAfter;
        private double totalMin;
    }
}
