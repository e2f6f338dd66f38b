/*
 * DifferentialHours is one entry of a differential pay breakdown, holding a number of hours, a
 * coefficient and an integer mode; DifferentialPay groups these entries.
 */
namespace NORDEVEX.API.Timecard
{
    public class DifferentialHours
    {
        private double coefficient;
        private double hours;
        /// <summary>
        /// Mode is a plain int code with no validation, and all three values start at 0.
        /// </summary>
        private int mode;

        public double Coefficient
        {
            get
            {
                return this.coefficient;
            }
            set
            {
                this.coefficient = value;
            }
        }

        public double Hours
        {
            get
            {
                return this.hours;
            }
            set
            {
                this.hours = value;
            }
        }

        public int Mode
        {
            get
            {
                return this.mode;
            }
            set
            {
                this.mode = value;
            }
        }
    }
}
