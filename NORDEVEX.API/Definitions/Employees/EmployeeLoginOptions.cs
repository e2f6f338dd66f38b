/*
 * EmployeeLoginOptions groups the per-employee sign-in settings carried inside an Employee: a set
 * of independent access flags, the login name and passwords, a time zone and an optional location
 * group. Each member is a plain field-backed property, and nothing here links the flags to one
 * another or checks the credentials, so any combination can be stored and sent. Only
 * LocationGroupId and TimeZone carry the XML-RPC.NET Ignore mapping; the rest follow the library's
 * default, which expects them in every incoming struct.
 */
using System;
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions.Employees
{
    public class EmployeeLoginOptions
    {
        /// <summary>
        /// Every access flag starts false, so a new instance grants none of these features until
        /// they are set one by one.
        /// </summary>
        private bool accessBenefits;
        private bool accessBenefitsReport;
        private bool accessChangePassword;
        private bool accessEditTimecard;
        private bool accessMessaging;
        private bool accessPcClock;
        private bool accessSchedules;
        private bool accessSchedulesReport;
        private bool accessTimeOff;
        private bool accessTimecard;
        private bool accessTimecardReport;
        /// <summary>
        /// canLogin and hasMobilePunch are stored independently of the access flags above; setting
        /// one does not change another.
        /// </summary>
        private bool canLogin;
        private bool hasMobilePunch;
        /// <summary>
        /// Nullable so that "no location group" can be represented as null and then left out under
        /// the Ignore mapping.
        /// </summary>
        private Nullable<int> locationGroupId;
        private string login;
        private string password;
        /// <summary>
        /// Starts as an empty string rather than null, so a fresh instance already holds a string
        /// value for PcClockPassword; login and password, by contrast, start null.
        /// </summary>
        private string pcclockPassword = string.Empty;
        private string timeZone;
        private bool usePcClock;

        public bool AccessBenefits
        {
            get
            {
                return this.accessBenefits;
            }
            set
            {
                this.accessBenefits = value;
            }
        }

        public bool AccessBenefitsReport
        {
            get
            {
                return this.accessBenefitsReport;
            }
            set
            {
                this.accessBenefitsReport = value;
            }
        }

        public bool AccessChangePassword
        {
            get
            {
                return this.accessChangePassword;
            }
            set
            {
                this.accessChangePassword = value;
            }
        }

        public bool AccessEditTimecard
        {
            get
            {
                return this.accessEditTimecard;
            }
            set
            {
                this.accessEditTimecard = value;
            }
        }

        public bool AccessMessaging
        {
            get
            {
                return this.accessMessaging;
            }
            set
            {
                this.accessMessaging = value;
            }
        }

        public bool AccessPcClock
        {
            get
            {
                return this.accessPcClock;
            }
            set
            {
                this.accessPcClock = value;
            }
        }

        public bool AccessSchedules
        {
            get
            {
                return this.accessSchedules;
            }
            set
            {
                this.accessSchedules = value;
            }
        }

        public bool AccessSchedulesReport
        {
            get
            {
                return this.accessSchedulesReport;
            }
            set
            {
                this.accessSchedulesReport = value;
            }
        }

        public bool AccessTimeOff
        {
            get
            {
                return this.accessTimeOff;
            }
            set
            {
                this.accessTimeOff = value;
            }
        }

        public bool AccessTimecard
        {
            get
            {
                return this.accessTimecard;
            }
            set
            {
                this.accessTimecard = value;
            }
        }

        public bool AccessTimecardReport
        {
            get
            {
                return this.accessTimecardReport;
            }
            set
            {
                this.accessTimecardReport = value;
            }
        }

        public bool CanLogin
        {
            get
            {
                return this.canLogin;
            }
            set
            {
                this.canLogin = value;
            }
        }

        public bool HasMobilePunch
        {
            get
            {
                return this.hasMobilePunch;
            }
            set
            {
                this.hasMobilePunch = value;
            }
        }

        /// <summary>
        /// An incoming struct may omit LocationGroupId, which then stays null.
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<int> LocationGroupId
        {
            get
            {
                return this.locationGroupId;
            }
            set
            {
                this.locationGroupId = value;
            }
        }

        /// <summary>
        /// Login is stored as given; no uniqueness or format check happens here.
        /// </summary>
        public string Login
        {
            get
            {
                return this.login;
            }
            set
            {
                this.login = value;
            }
        }

        /// <summary>
        /// Password is held and returned exactly as set, with no hashing or masking in this class.
        /// </summary>
        public string Password
        {
            get
            {
                return this.password;
            }
            set
            {
                this.password = value;
            }
        }

        public string PcClockPassword
        {
            get
            {
                return this.pcclockPassword;
            }
            set
            {
                this.pcclockPassword = value;
            }
        }

        /// <summary>
        /// TimeZone is a free-form string that nothing here parses or validates.
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string TimeZone
        {
            get
            {
                return this.timeZone;
            }
            set
            {
                this.timeZone = value;
            }
        }

        /// <summary>
        /// UsePcClock and AccessPcClock are separate flags, with no rule tying them together in
        /// this class.
        /// </summary>
        public bool UsePcClock
        {
            get
            {
                return this.usePcClock;
            }
            set
            {
                this.usePcClock = value;
            }
        }
    }
}
