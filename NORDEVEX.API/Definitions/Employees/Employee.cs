/*
 * Employee is the full employee record sent over XML-RPC. It extends EmployeeShort, and through it
 * BaseDefinition, with personal data, contact details, key dates, organisational ids, an image,
 * and two nested option objects for login and payroll settings. Nearly every member carries the
 * XML-RPC.NET Ignore mapping, so a struct may leave it out; Gender and HeadQuarterId are the
 * exceptions and follow the library's default mapping. Nullable dates, ids and flags let a caller
 * tell an unset value from a real zero or false.
 */
using System;
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions.Employees
{
    public class Employee : EmployeeShort
    {
        private string address1;
        private string address2;
        /// <summary>
        /// Birth, dismissal and fiscal dates are nullable, so null means no date rather than
        /// DateTime.MinValue; with the Ignore mapping, a null one is also left out of an outgoing
        /// struct.
        /// </summary>
        private Nullable<DateTime> birthDate;
        private string city;
        private string comments;
        private string custom1;
        private string custom2;
        private string custom3;
        private Nullable<DateTime> dismissalDate;
        /// <summary>
        /// Division and group ids are nullable, while headQuarterId below is a plain int that reads
        /// 0 until assigned.
        /// </summary>
        private Nullable<int> divisionId;
        private string email;
        private Nullable<DateTime> fiscalDate;
        private Nullable<int> groupId;
        /// <summary>
        /// Gender starts at 1 rather than 0, so a new Employee sends 1 when the caller never sets
        /// it.
        /// </summary>
        private int gender = 1;
        private int headQuarterId;
        /// <summary>
        /// hireDate is a non-nullable DateTime, so it reads DateTime.MinValue until set and can
        /// never be omitted as null.
        /// </summary>
        private DateTime hireDate;
        private Byte[] image;
        /// <summary>
        /// Both option objects start null; a caller must assign an EmployeeLoginOptions or
        /// EmployeePayrollOptions instance before writing through them.
        /// </summary>
        private EmployeeLoginOptions loginOptions;
        private string mobilePhone;
        /// <summary>
        /// Tri-state flag: null means not specified, which is distinct from an explicit false.
        /// </summary>
        private Nullable<bool> negativeBenefits;
        private string passport;
        private EmployeePayrollOptions payrollOptions;
        private string phone;
        private string ssn;
        private string state;
        private string zipCode;

        /// <summary>
        /// MappingAction.Ignore lets XML-RPC.NET accept an incoming struct that lacks this member,
        /// leaving the field at its default, and omit the member from an outgoing struct while its
        /// value is null. The same attribute recurs on most members below.
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string Address1
        {
            get
            {
                return this.address1;
            }
            set
            {
                this.address1 = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string Address2
        {
            get
            {
                return this.address2;
            }
            set
            {
                this.address2 = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<DateTime> BirthDate
        {
            get
            {
                return this.birthDate;
            }
            set
            {
                this.birthDate = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string City
        {
            get
            {
                return this.city;
            }
            set
            {
                this.city = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string Comments
        {
            get
            {
                return this.comments;
            }
            set
            {
                this.comments = value;
            }
        }



        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string Custom1
        {
            get
            {
                return this.custom1;
            }
            set
            {
                this.custom1 = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string Custom2
        {
            get
            {
                return this.custom2;
            }
            set
            {
                this.custom2 = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string Custom3
        {
            get
            {
                return this.custom3;
            }
            set
            {
                this.custom3 = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<DateTime> DismissalDate
        {
            get
            {
                return this.dismissalDate;
            }
            set
            {
                this.dismissalDate = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<int> DivisionId
        {
            get
            {
                return this.divisionId;
            }
            set
            {
                this.divisionId = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string EMail
        {
            get
            {
                return this.email;
            }
            set
            {
                this.email = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<DateTime> FiscalDate
        {
            get
            {
                return this.fiscalDate;
            }
            set
            {
                this.fiscalDate = value;
            }
        }

        /// <summary>
        /// Gender has no Ignore mapping, so under the library's default an incoming struct must
        /// contain it; as an int, it is always written out.
        /// </summary>
        public int Gender
        {
            get
            {
                return this.gender;
            }
            set
            {
                this.gender = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<int> GroupId
        {
            get
            {
                return this.groupId;
            }
            set
            {
                this.groupId = value;
            }
        }

        /// <summary>
        /// HeadQuarterId likewise has no Ignore mapping and reads 0 until set.
        /// </summary>
        public int HeadQuarterId
        {
            get
            {
                return this.headQuarterId;
            }
            set
            {
                this.headQuarterId = value;
            }
        }

        /// <summary>
        /// Even with the Ignore mapping, a DateTime is never null, so HireDate is always written
        /// out, as DateTime.MinValue if never set. An incoming struct without it leaves that
        /// default in place.
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public DateTime HireDate
        {
            get
            {
                return this.hireDate;
            }
            set
            {
                this.hireDate = value;
            }
        }

        /// <summary>
        /// Image bytes map to an XML-RPC base64 value, and a null array is omitted.
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Byte[] Image
        {
            get
            {
                return this.image;
            }
            set
            {
                this.image = value;
            }
        }

        /// <summary>
        /// LoginOptions and PayrollOptions are nested objects, serialized as nested XML-RPC structs
        /// and mapped member by member through their own attributes.
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public EmployeeLoginOptions LoginOptions
        {
            get
            {
                return this.loginOptions;
            }
            set
            {
                this.loginOptions = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string MobilePhone
        {
            get
            {
                return this.mobilePhone;
            }
            set
            {
                this.mobilePhone = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<bool> NegativeBenefits
        {
            get
            {
                return this.negativeBenefits;
            }
            set
            {
                this.negativeBenefits = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string Passport
        {
            get
            {
                return this.passport;
            }
            set
            {
                this.passport = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public EmployeePayrollOptions PayrollOptions
        {
            get
            {
                return this.payrollOptions;
            }
            set
            {
                this.payrollOptions = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string Phone
        {
            get
            {
                return this.phone;
            }
            set
            {
                this.phone = value;
            }
        }

        /// <summary>
        /// Ssn and Passport are stored as plain strings with no format checks.
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string Ssn
        {
            get
            {
                return this.ssn;
            }
            set
            {
                this.ssn = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string State
        {
            get
            {
                return this.state;
            }
            set
            {
                this.state = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string ZipCode
        {
            get
            {
                return this.zipCode;
            }
            set
            {
                this.zipCode = value;
            }
        }
    }
}
