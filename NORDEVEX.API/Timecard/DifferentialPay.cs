/*
 * DifferentialPay wraps an array of DifferentialHours entries, which is null until assigned.
 */
namespace NORDEVEX.API.Timecard
{
    public class DifferentialPay
    {
        private DifferentialHours[] hours;

        public DifferentialHours[] Hours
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
    }
}
