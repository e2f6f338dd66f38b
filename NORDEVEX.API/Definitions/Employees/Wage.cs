using System;
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions.Employees
{
    public class Wage
    {
        private double amount;
        ///<summary>
        ///Wage rate. 
        ///</summary>
        public double Amount
        {
            get { return amount; }
            set { amount = value; }
        }
        /// <summary>
        /// May be null or left out of the struct. Each entry's ReferenceId names a department here
        /// and a job in JobWages.
        /// </summary>
        private JobCostingWage[] departmentWages;
        ///<summary>
        ///Wages for departments if this Wage is used. 
        ///</summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public JobCostingWage[] DepartmentWages
        {
            get { return departmentWages; }
            set { departmentWages = value; }
        }
        private JobCostingWage[] jobWages;
        ///<summary>
        ///Wages for jobs if this Wage is used. 
        ///</summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public JobCostingWage[] JobWages
        {
            get { return jobWages; }
            set { jobWages = value; }
        }
        /// <summary>
        /// Can stay null for types other than FreeForm. The Ignore mapping lets the member be left
        /// out of the struct.
        /// </summary>
        private int? payPeriod;
        ///<summary>
        ///Number of days for payperiod.
        ///Used only when type is "Free Form". 
        ///</summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public int? PayPeriod
        {
            get { return payPeriod; }
            set { payPeriod = value; }
        }
        /// <summary>
        /// Can stay null for types other than Semimonthly, and may be left out of the struct.
        /// </summary>
        private int? semimonthlyDays;
        ///<summary>
        ///Number of days in first semimonthly payperiod.
        ///Used only when type is Semi-Monthly. 
        ///</summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public int? SemimonthlyDays
        {
            get { return semimonthlyDays; }
            set { semimonthlyDays = value; }
        }
        /// <summary>
        /// Non-nullable and without the Ignore mapping, so every Wage carries a start date.
        /// </summary>
        private DateTime startDate;
        ///<summary>
        ///Date when the Wage rate starts. 
        ///</summary>
        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }
        /// <summary>
        /// Defaults to 1, PayPeriod, so a new Wage needs neither PayPeriod nor SemimonthlyDays set.
        /// </summary>
        private int type = 1;
        ///<summary>
        ///Type of the Wage rate.
        ///Possible values are:
        ///1 – PayPeriod
        ///2 – Daily
        ///3 – Semimonthly
        ///4 - FreeForm
        ///</summary>
        public int Type
        {
            get { return type; }
            set { type = value; }
        }
        private bool useJobCosting;
        ///<summary>
        ///Should Job Costing be used.
        ///</summary>
        public bool UseJobCosting
        {
            get { return useJobCosting; }
            set { useJobCosting = value; }
        }
    }
}
