using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions.Employees
{
    ///<summary>
    ///Wage segments can be overriden for jobs and departments.
    ///This is a definition for an overriden wage.
    ///</summary>
    public class JobCostingWage
    {
        private double baseWage;
        ///<summary>
        ///Wage rate. 
        ///</summary>
        public double BaseWage
        {
            get { return baseWage; }
            set { baseWage = value; }
        }
        /// <summary>
        /// Both rates travel in the same entry, for example BaseWage 15.00 and OverridenWage 18.50
        /// for one job.
        /// </summary>
        private double overridenWage;
        ///<summary>
        ///Job/Department Wage rate. 
        ///</summary>
        public double OverridenWage
        {
            get { return overridenWage; }
            set { overridenWage = value; }
        }
        /// <summary>
        /// Whether this is a department id or a job id depends on which Wage array holds the entry,
        /// DepartmentWages or JobWages.
        /// </summary>
        private int referenceId;
        ///<summary>
        ///Id of the department or job which has overriden wage.
        ///</summary>
        public int ReferenceId
        {
            get { return referenceId; }
            set { referenceId = value; }
        }
        private bool useBase;
        ///<summary>
        ///Indicated if there is an overriden wage for the employee in the given time period.
        ///</summary>
        public bool UseBase
        {
            get { return useBase; }
            set { useBase = value; }
        }
    }
}
