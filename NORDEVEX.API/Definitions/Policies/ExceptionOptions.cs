/*
 * Collects the limits a policy uses for work-hour exceptions: per-day and per-period minimum and
 * maximum hour values, two further hour thresholds, and an optional array of Minors rules.
 * ReportExceptions and ReportMinors are the flags that go with them. All doubles start at 0 and
 * both flags start false.
 */
using System;
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions.Policies
{
    public class ExceptionOptions
    {
        private double consHoursWork;
        public double ConsHoursWork
        {
            get { return consHoursWork; }
            set { consHoursWork = value; }
        }
        private double dayHoursWorkMax;
        public double DayHoursWorkMax
        {
            get { return dayHoursWorkMax; }
            set { dayHoursWorkMax = value; }
        }
        private double dayHoursWorkMin;
        public double DayHoursWorkMin
        {
            get { return dayHoursWorkMin; }
            set { dayHoursWorkMin = value; }
        }
        /// <summary>
        /// The only member marked Ignore, so it may be missing from a struct and then stays null.
        /// Under XML-RPC.NET's default mapping, every other member here must be present.
        /// </summary>
        private Minors[] minors;
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Minors[] Minors
        {
            get { return minors; }
            set { minors = value; }
        }
        private double overtimeHoursWork;
        ///<summary>
        ///Range 0 –100 hours.
        ///</summary>
        public double OvertimeHoursWork
        {
            get { return overtimeHoursWork; }
            set { overtimeHoursWork = value; }
        }
        private double periodHoursWorkMax;
        public double PeriodHoursWorkMax
        {
            get { return periodHoursWorkMax; }
            set { periodHoursWorkMax = value; }
        }
        private double periodHoursWorkMin;
        public double PeriodHoursWorkMin
        {
            get { return periodHoursWorkMin; }
            set { periodHoursWorkMin = value; }
        }
        private bool reportExceptions;

        public bool ReportExceptions
        {
            get { return reportExceptions; }
            set { reportExceptions = value; }
        }
        /// <summary>
        /// Kept separate from ReportExceptions; setting one does not change the other.
        /// </summary>
        private bool reportMinors;

        public bool ReportMinors
        {
            get { return reportMinors; }
            set { reportMinors = value; }
        }
    }
}
