/*
 * A Wage with one extra double, Calculated, kept in a plain field; IWageApi.GetWage returns this
 * type.
 */
namespace NORDEVEX.API.Definitions.Employees
{
    public class CalculatedWage : Wage
    {
        public double Calculated
        {
            get { return calculated; }
            set { calculated = value; }
        }
        private double calculated;

        public CalculatedWage()
        {
        }
    }
}
