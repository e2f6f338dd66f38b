/*
 * Plain holder for one flag and two doubles with unchecked setters; a new instance has CalculateOT
 * false and both doubles at 0.0 until assigned.
 */
namespace NORDEVEX.API.Definitions.Policies
{
    public class OvertimeDefinition
    {
        public bool CalculateOT
        {
            get { return calculateOT; }
            set { calculateOT = value; }
        }

        public double Multiplier
        {
            get { return multiplier; }
            set { multiplier = value; }
        }

        public double PeriodLimit
        {
            get { return periodLimit; }
            set { periodLimit = value; }
        }

        private bool calculateOT;
        private double multiplier;
        private double periodLimit;
    }
}
