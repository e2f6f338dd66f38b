using System;
using System.Linq;
using CookComputing.XmlRpc;
using NORDEVEX.API.Definitions.Shifts;

namespace NORDEVEX.API.Timecard
{
    /// <summary>
    /// One line of a timecard. The reference ids, employee status, misc entry, shift, punches, and
    /// start, stop and rounded times may be left out and then stay null. The hour, money and flag
    /// members must always be present.
    /// </summary>
    public class TimecardLine
    {
        /// <summary>
        /// Null means no category is set for this line. A null id is left out of the struct instead
        /// of being sent as a value.
        /// </summary>
        private int? categoryId;
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public int? CategoryId
        {
            get { return categoryId; }
            set { categoryId = value; }
        }
        private DateTime date;
        ///<summary>
        ///Work Date. Clock Date is independent of Shift Start/Stop times.
        ///</summary>
        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }
        private int? departmentId;
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public int? DepartmentId
        {
            get { return departmentId; }
            set { departmentId = value; }
        }
        private DifferentialPay[] differentials;
        public DifferentialPay[] Differentials
        {
            get { return differentials; }
            set { differentials = value; }
        }
        private int? divisionId;
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public int? DivisionId
        {
            get { return divisionId; }
            set { divisionId = value; }
        }
        private EmployeeStatusInTimecard employeeStatus;
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public EmployeeStatusInTimecard EmployeeStatus
        {
            get { return employeeStatus; }
            set { employeeStatus = value; }
        }
        /// <summary>
        /// IsForecast, IsManual, IsMissing and IsSystemGenerated are independent flags, and nothing
        /// here stops more than one of them being true.
        /// </summary>
        private bool isForecast;
        public bool IsForecast
        {
            get { return isForecast; }
            set { isForecast = value; }
        }
        private bool isManual;
        public bool IsManual
        {
            get { return isManual; }
            set { isManual = value; }
        }
        private bool isMissing;
        public bool IsMissing
        {
            get { return isMissing; }
            set { isMissing = value; }
        }
        private bool isSystemGenerated;
        public bool IsSystemGenerated
        {
            get { return isSystemGenerated; }
            set { isSystemGenerated = value; }
        }
        private int? jobId;
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public int? JobId
        {
            get { return jobId; }
            set { jobId = value; }
        }
        private MiscEntry miscEntry;
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public MiscEntry MiscEntry
        {
            get { return miscEntry; }
            set { miscEntry = value; }
        }
        private double money;
        ///<summary>
        ///Amount of earned money.
        ///</summary>
        public double Money
        {
            get { return money; }
            set { money = value; }
        }
        /// <summary>
        /// Hours are split by pay level across Reg, OT1, OT2 and OT3. For example, 8 regular hours
        /// plus 2 first-level overtime hours give Reg 8 and OT1 2.
        /// </summary>
        private double ot1;
        ///<summary>
        ///Hours with 1st level overtime pay.
        ///</summary>
        public double OT1
        {
            get { return ot1; }
            set { ot1 = value; }
        }
        private double ot2;
        ///<summary>
        ///Hours with 2nd level overtime pay.
        ///</summary>
        public double OT2
        {
            get { return ot2; }
            set { ot2 = value; }
        }
        private double ot3;
        ///<summary>
        ///Hours with 3rd level overtime pay.
        ///</summary>
        public double OT3
        {
            get { return ot3; }
            set { ot3 = value; }
        }
        private double reg;
        ///<summary>
        ///Hours with regular pay.
        ///</summary>
        public double Reg
        {
            get { return reg; }
            set { reg = value; }
        }
        private DateTime? roundedStart;
        ///<summary>
        ///Work Date and Start Time and worked time are different.
        ///For example, employee can start working at 7:07 but is paid from 7:00.
        ///In that case Date would be 7:07 but the RoundedStart 7:00.
        ///</summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public DateTime? RoundedStart
        {
            get { return roundedStart; }
            set { roundedStart = value; }
        }
        /// <summary>
        /// Holds the paid stop time after rounding and is the counterpart of RoundedStart.
        /// </summary>
        private DateTime? roundedStop;
        ///<summary>
        ///Work Date and Start Time and worked time are different.
        ///For example, employee can start working at 7:07 but is paid from 7:00.
        ///In that case Date would be 7:07 but the RoundedStart 7:00.
        ///</summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public DateTime? RoundedStop
        {
            get { return roundedStop; }
            set { roundedStop = value; }
        }
        private ShiftId shiftId;
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public ShiftId ShiftId
        {
            get { return shiftId; }
            set { shiftId = value; }
        }
        /// <summary>
        /// StartDate and StopDate carry actual clock times, while Date alone gives the work day the
        /// line counts toward.
        /// </summary>
        private DateTime? startDate;
        ///<summary>
        ///Start date and time of the work time. Used when is Missing od IsForecast is false.
        ///</summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public DateTime? StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }
        private Punch startPunch;
        ///<summary>
        ///Used only for manual timecard lines. Defines what kind of punch should be created at StartTime.
        ///</summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Punch StartPunch
        {
            get { return startPunch; }
            set { startPunch = value; }
        }

        /// <summary>
        /// Defaults to 1. No other status codes are defined here.
        /// </summary>
        private int status = 1;
        public int Status
        {
            get { return status; }
            set { status = value; }
        }
        private DateTime? stopDate;
        ///<summary>
        ///Stop date and time of the work time. Used when is Missing od IsForecast is false.
        ///</summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public DateTime? StopDate
        {
            get { return stopDate; }
            set { stopDate = value; }
        }
        private Punch stopPunch;
        ///<summary>
        ///Used only for manual timecard lines. Defines what kind of punch should be created at StopTime.
        ///</summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Punch StopPunch
        {
            get { return stopPunch; }
            set { stopPunch = value; }
        }
        /// <summary>
        /// Kept apart from Reg and the OT hours, so this time counts as time at work but not toward
        /// pay.
        /// </summary>
        private double unpaid;
        ///<summary>
        ///The amount of hours not paid, but the amount of time the employee is supposed to be at the job.
        ///</summary>
        public double Unpaid
        {
            get { return unpaid; }
            set { unpaid = value; }
        }
    }
}
