/*
 * Schedule is one scheduled day for an employee. It inherits the shift group id and shift number
 * from ShiftId and adds the date, an optional department and job, and three flags. Only
 * DepartmentId and JobId carry the XML-RPC.NET Ignore mapping.
 */
using System;
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Schedules
{
    public class Schedule : NORDEVEX.API.Definitions.Shifts.ShiftId
    {
        /// <summary>
        /// Date is a non-nullable DateTime, so it reads DateTime.MinValue until set.
        /// </summary>
        private DateTime date;
        private Nullable<int> departmentId;
        private bool floater;
        private Nullable<int> jobId;
        private bool restrictDuration;
        private bool work;

        public DateTime Date
        {
            get
            {
                return this.date;
            }
            set
            {
                this.date = value;
            }
        }

        /// <summary>
        /// Nullable so that a schedule with no department, or (below) no job, is sent without that
        /// member.
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<int> DepartmentId
        {
            get
            {
                return this.departmentId;
            }
            set
            {
                this.departmentId = value;
            }
        }

        /// <summary>
        /// Floater, RestrictDuration and Work are independent flags that start false; this class
        /// enforces no relation between them.
        /// </summary>
        public bool Floater
        {
            get
            {
                return this.floater;
            }
            set
            {
                this.floater = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<int> JobId
        {
            get
            {
                return this.jobId;
            }
            set
            {
                this.jobId = value;
            }
        }

        public bool RestrictDuration
        {
            get
            {
                return this.restrictDuration;
            }
            set
            {
                this.restrictDuration = value;
            }
        }

        public bool Work
        {
            get
            {
                return this.work;
            }
            set
            {
                this.work = value;
            }
        }
    }
}
