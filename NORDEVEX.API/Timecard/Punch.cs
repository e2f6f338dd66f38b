/*
 * Punch is a single clock event on a timecard. It holds an action code with an original date;
 * optional actual, scheduled, clock and rounded times; a device id; an optional department, job
 * and attendance code; an image; and override flags. Action, DeviceId, Id, InsertDate,
 * OriginalDate and Status have no Ignore mapping, so an incoming struct must carry them. Every
 * other member is nullable or a reference type and may be left out.
 */
using System;
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Timecard
{
    public class Punch
    {
        /// <summary>
        /// The optional times are nullable, so null means no such time rather than
        /// DateTime.MinValue, and under the Ignore mapping a null one is left out of the outgoing
        /// struct.
        /// </summary>
        private Nullable<DateTime> actualTime;
        private Nullable<int> attendanceCodeId;
        /// <summary>
        /// Status starts at 1, the same default MiscEntry uses, so a new punch sends 1 unless set.
        /// </summary>
        private int status = 1;
        /// <summary>
        /// clockDate is nullable and separate from originalDate; nothing here keeps the two in
        /// step.
        /// </summary>
        private Nullable<DateTime> clockDate;
        private string comment;
        private Nullable<int> departmentId;
        private int deviceId;
        /// <summary>
        /// insertDate and originalDate are non-nullable and read DateTime.MinValue until assigned.
        /// </summary>
        private DateTime insertDate;
        private Nullable<int> insertEmployeeId;
        private Nullable<int> jobId;
        private int id;
        private Byte[] image;
        private DateTime originalDate;
        /// <summary>
        /// The three override flags are tri-state: null leaves the member out, while true and false
        /// are sent explicitly.
        /// </summary>
        private Nullable<bool> overrideLinkBack;
        private Nullable<bool> overrideLunchBreak;
        private Nullable<bool> overrideRounding;
        private Nullable<DateTime> roundDate;
        private Nullable<DateTime> scheduledTime;
        /// <summary>
        /// Action is a plain int code with no validation that reads 0 until set.
        /// </summary>
        private int action;
        /// <summary>
        /// userId is nullable here, unlike the int UserId of MiscEntry.
        /// </summary>
        private Nullable<int> userId;

        public int Action
        {
            get
            {
                return this.action;
            }
            set
            {
                this.action = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<DateTime> ActualTime
        {
            get
            {
                return this.actualTime;
            }
            set
            {
                this.actualTime = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<int> AttendanceCodeId
        {
            get
            {
                return this.attendanceCodeId;
            }
            set
            {
                this.attendanceCodeId = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<DateTime> ClockDate
        {
            get
            {
                return this.clockDate;
            }
            set
            {
                this.clockDate = value;
            }
        }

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
        /// DeviceId is a plain int with no Ignore mapping, so an incoming struct must include it;
        /// it reads 0 until set.
        /// </summary>
        public int DeviceId
        {
            get
            {
                return this.deviceId;
            }
            set
            {
                this.deviceId = value;
            }
        }

        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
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

        public DateTime InsertDate
        {
            get
            {
                return this.insertDate;
            }
            set
            {
                this.insertDate = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<int> InsertEmployeeId
        {
            get
            {
                return this.insertEmployeeId;
            }
            set
            {
                this.insertEmployeeId = value;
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

        /// <summary>
        /// OriginalDate has no Ignore mapping, so it must be present in an incoming struct;
        /// RoundDate and ScheduledTime below are optional.
        /// </summary>
        public DateTime OriginalDate
        {
            get
            {
                return this.originalDate;
            }
            set
            {
                this.originalDate = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<bool> OverrideLinkBack
        {
            get
            {
                return this.overrideLinkBack;
            }
            set
            {
                this.overrideLinkBack = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<bool> OverrideLunchBreak
        {
            get
            {
                return this.overrideLunchBreak;
            }
            set
            {
                this.overrideLunchBreak = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<bool> OverrideRounding
        {
            get
            {
                return this.overrideRounding;
            }
            set
            {
                this.overrideRounding = value;
            }
        }

        /// <summary>
        /// RoundDate is stored as given; no rounding is computed in this class.
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<DateTime> RoundDate
        {
            get
            {
                return this.roundDate;
            }
            set
            {
                this.roundDate = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<DateTime> ScheduledTime
        {
            get
            {
                return this.scheduledTime;
            }
            set
            {
                this.scheduledTime = value;
            }
        }

        /// <summary>
        /// Status has no Ignore mapping and is always sent, as 1 when the caller never changes it.
        /// </summary>
        public int Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<int> UserId
        {
            get
            {
                return this.userId;
            }
            set
            {
                this.userId = value;
            }
        }
    }
}
