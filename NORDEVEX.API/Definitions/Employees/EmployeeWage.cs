using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions.Employees
{
    ///<summary>
    ///Collection of wages. 
    ///</summary>
    public class EmployeeWage
    {
        private int employeeId;
        ///<summary>
        ///Used with GetEmployeeWages API call. Same value can be used with SaveEmployeeWages API call. 
        ///Not important for SaveEmployeeWages API call.
        ///</summary>
        public int EmployeeId
        {
            get { return employeeId; }
            set { employeeId = value; }
        }
        /// <summary>
        /// A received struct must carry this array, and each Wage in it has its own StartDate.
        /// </summary>
        private Wage[] wages;
        public Wage[] Wages
        {
            get { return wages; }
            set { wages = value; }
        }
    }
}
