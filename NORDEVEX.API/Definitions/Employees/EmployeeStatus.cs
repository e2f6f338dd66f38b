/*
 * EmployeeStatus extends EmployeeStatusInTimecard, which supplies Date, PolicyId and Status, by
 * adding a comment and three integer codes. EmployeeStatusHistory and EmployeeWithStatus hold
 * arrays of it.
 */
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions.Employees
{
    public class EmployeeStatus : NORDEVEX.API.Timecard.EmployeeStatusInTimecard
    {
        private string comment;
        private int employment;
        private int workTime;
        private int payTypeClass;

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
            }
        }

        /// <summary>
        /// Employment and WorkTime have no Ignore mapping, so an incoming struct must carry them.
        /// </summary>
        public int Employment
        {
            get
            {
                return this.employment;
            }
            set
            {
                this.employment = value;
            }
        }

        public int WorkTime
        {
            get
            {
                return this.workTime;
            }
            set
            {
                this.workTime = value;
            }
        }

        /// <summary>
        /// PayTypeClass is an int, so even with the Ignore mapping it is always written out, and it
        /// reads 0 when missing from an incoming struct.
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public int PayTypeClass
        {
            get
            {
                return this.payTypeClass;
            }
            set
            {
                this.payTypeClass = value;
            }
        }
    }
}
