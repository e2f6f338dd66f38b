/*
 * EmployeePayrollOptions holds the payroll export settings nested inside an Employee: Adp-prefixed
 * and Bbsi-prefixed values plus a home department and job cost. All members are plain field-backed
 * properties, and only HomeDeptId carries the XML-RPC.NET Ignore mapping.
 */
using System;
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions.Employees
{
    public class EmployeePayrollOptions
    {
        /// <summary>
        /// The Adp file number is an int that reads 0 until set, while the Adp shift number is kept
        /// as a string.
        /// </summary>
        private int adpFileNumber;
        private string adpShiftNumber;
        /// <summary>
        /// Bbsi hours and pay rate are doubles starting at 0, with no range check applied.
        /// </summary>
        private double bbsiHours;
        private double bbsiPayRate;
        private string bbsiWcComp;
        /// <summary>
        /// homeDept is a string and homeDeptId a nullable int; setting one does not update the
        /// other, so a caller must keep them consistent.
        /// </summary>
        private string homeDept;
        private string homeJobCost;
        private Nullable<int> homeDeptId;

        public int AdpFileNumber
        {
            get
            {
                return this.adpFileNumber;
            }
            set
            {
                this.adpFileNumber = value;
            }
        }

        public string AdpShiftNumber
        {
            get
            {
                return this.adpShiftNumber;
            }
            set
            {
                this.adpShiftNumber = value;
            }
        }

        public double BbsiHours
        {
            get
            {
                return this.bbsiHours;
            }
            set
            {
                this.bbsiHours = value;
            }
        }

        public double BbsiPayRate
        {
            get
            {
                return this.bbsiPayRate;
            }
            set
            {
                this.bbsiPayRate = value;
            }
        }

        public string BbsiWcComp
        {
            get
            {
                return this.bbsiWcComp;
            }
            set
            {
                this.bbsiWcComp = value;
            }
        }

        public string HomeDept
        {
            get
            {
                return this.homeDept;
            }
            set
            {
                this.homeDept = value;
            }
        }

        /// <summary>
        /// Nullable so that an unset home department id can be left out of the struct.
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<int> HomeDeptId
        {
            get
            {
                return this.homeDeptId;
            }
            set
            {
                this.homeDeptId = value;
            }
        }

        public string HomeJobCost
        {
            get
            {
                return this.homeJobCost;
            }
            set
            {
                this.homeJobCost = value;
            }
        }
    }
}
