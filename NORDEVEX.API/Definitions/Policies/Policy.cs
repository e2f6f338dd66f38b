/*
 * Pay policy record, returned by ITimecardApi.GetPolicies, that extends BaseDefinition with scalar
 * settings and five nested option objects. Scalars start from the field initialisers below, and
 * the constructor adds nothing, so a new Policy carries those values until a caller or the XML-RPC
 * deserializer overwrites them. The option objects are marked
 * XmlRpcMissingMapping(MappingAction.Ignore), so a struct that lacks them still maps. When they
 * are absent they stay null, and readers must check for that.
 */
using System;
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions.Policies
{
    public class Policy : BaseDefinition
    {
        /// <summary>
        /// Ignore lets XML-RPC.NET skip this member when it is missing instead of failing the whole
        /// mapping; the same holds for Exceptions, Holidays, Overtime and ReturnCall.
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public BankOptions Bank
        {
            get { return bank; }
            set { bank = value; }
        }


        /// <summary>
        /// ClosePeriodAt and GeneralResetSGTime have no initialiser, so they stay at
        /// DateTime.MinValue until set, whatever ClosePeriod or GeneralResetSG hold.
        /// </summary>
        public bool ClosePeriod
        {
            get { return closePeriod; }
            set { closePeriod = value; }
        }


        public System.DateTime ClosePeriodAt
        {
            get { return closePeriodAt; }
            set { closePeriodAt = value; }
        }

        public double DefaultWorkTotal
        {
            get { return defaultWorkTotal; }
            set { defaultWorkTotal = value; }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public ExceptionOptions Exceptions
        {
            get { return exceptions; }
            set { exceptions = value; }
        }

        public bool GeneralResetSG
        {
            get { return generalResetSG; }
            set { generalResetSG = value; }
        }


        public System.DateTime GeneralResetSGTime
        {
            get { return generalResetSGTime; }
            set { generalResetSGTime = value; }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public HolidayOptions Holidays
        {
            get { return holidays; }
            set { holidays = value; }
        }

        public int IgnoreDuplicateFuncKey
        {
            get { return ignoreDuplicateFuncKey; }
            set { ignoreDuplicateFuncKey = value; }
        }

        public int IgnoreOpposingFuncKey
        {
            get { return ignoreOpposingFuncKey; }
            set { ignoreOpposingFuncKey = value; }
        }

        public double LinkBackOverride
        {
            get { return linkBackOverride; }
            set { linkBackOverride = value; }
        }

        public double MaxOutInPunch
        {
            get { return maxOutInPunch; }
            set { maxOutInPunch = value; }
        }

        public double MissOutPunch
        {
            get { return missOutPunch; }
            set { missOutPunch = value; }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public OvertimeOptions Overtime
        {
            get { return overtime; }
            set { overtime = value; }
        }

        public int PayPeriod
        {
            get { return payPeriod; }
            set { payPeriod = value; }
        }


        public System.DateTime PayStartDate
        {
            get { return payStartDate; }
            set { payStartDate = value; }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public ReturnCallOptions ReturnCall
        {
            get { return returnCall; }
            set { returnCall = value; }
        }

        public int SemimonthlyDays
        {
            get { return semimonthlyDays; }
            set { semimonthlyDays = value; }
        }

        public double StickyRoundEnd
        {
            get { return stickyRoundEnd; }
            set { stickyRoundEnd = value; }
        }

        public double StickyRoundStart
        {
            get { return stickyRoundStart; }
            set { stickyRoundStart = value; }
        }
        /// <summary>
        /// Each of the five option object fields starts as null, because neither this class nor its
        /// constructor creates them.
        /// </summary>
        private BankOptions bank;
        private bool closePeriod;
        private System.DateTime closePeriodAt;
        private double defaultWorkTotal;
        private ExceptionOptions exceptions;
        /// <summary>
        /// GeneralResetSG is the only flag here that starts as true; ClosePeriod starts as false.
        /// </summary>
        private bool generalResetSG = true;
        private System.DateTime generalResetSGTime;
        private HolidayOptions holidays;
        /// <summary>
        /// Both function-key ignore values start at 60, and both are ints, while the punch and
        /// rounding limits below are doubles.
        /// </summary>
        private int ignoreDuplicateFuncKey = 60;
        private int ignoreOpposingFuncKey = 60;
        private double linkBackOverride;
        private double maxOutInPunch = 4.0;
        private double missOutPunch = 14.0;
        private OvertimeOptions overtime;
        private int payPeriod = 1;
        /// <summary>
        /// DateTime.Today is read once per construction, so PayStartDate is midnight local time of
        /// the day each instance was created; two instances made on different days get different
        /// defaults.
        /// </summary>
        private System.DateTime payStartDate = System.DateTime.Today;
        private ReturnCallOptions returnCall;
        private int semimonthlyDays = 15;
        private double stickyRoundEnd = 30.0;
        private double stickyRoundStart = 30.0;

        /// <summary>
        /// The constructor only runs the field initialisers; it leaves the nested option objects
        /// null.
        /// </summary>
        public Policy()
        {
        }
    }
}
