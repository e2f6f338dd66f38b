/*
 * JobDepartmentBase adds billing and wage data to BaseDefinition and is the base of Department.
 * UseWage and Wage are backed by nullable fields but expose plain values, turning an unset field
 * into false and 0.
 */
using System;
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions
{
    public class JobDepartmentBase : BaseDefinition
    {
        private double billRate;
        private Nullable<bool> useWage;
        private Nullable<double> wage;
        private string number;

        public double BillRate
        {
            get
            {
                return this.billRate;
            }
            set
            {
                this.billRate = value;
            }
        }

        /// <summary>
        /// Reads false until a value has been assigned. Because the setter always stores a non-null
        /// bool, the field cannot return to unset through this property.
        /// </summary>
        public bool UseWage
        {
            get
            {
                if (this.useWage != null)
                {
                    return (bool)this.useWage;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                this.useWage = value;
            }
        }

        /// <summary>
        /// Reads 0 while unset: for example, a new instance reads 0, and after Wage = 12.5 it reads
        /// 12.5.
        /// </summary>
        public double Wage
        {
            get
            {
                if (this.wage != null)
                {
                    return (double)this.wage;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                this.wage = value;
            }
        }

        public string Number
        {
            get
            {
                return this.number;
            }
            set
            {
                this.number = value;
            }
        }
    }
}
