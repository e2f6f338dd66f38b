/*
 * Lunch break settings for a shift, with five plain members: ApplyMode, Duration, IsPaid,
 * RestrictDuration and Type. Every nullable member carries
 * XmlRpcMissingMapping(MappingAction.Ignore), so an incoming XML-RPC struct may omit it and the
 * property then stays null. The plain members have no such attribute and so fall under the default
 * mapping rule. The class holds data only and never checks that its values agree with one another.
 */
using CookComputing.XmlRpc;
using System;
using System.Linq;

namespace NORDEVEX.API.Definitions.Shifts
{
    public class LunchBreak
    {
        public int ApplyMode
        {
            get { return applyMode; }
            set { applyMode = value; }
        }

        /// <summary>
        /// Duration is a non-nullable DateTime, so when unset it reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        /// <summary>
        /// Here null means the member was absent or never set, which is a different state from a
        /// zero value; callers should test HasValue before reading Value.
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public DateTime? Elapsed
        {
            get { return elapsed; }
            set { elapsed = value; }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public int? From
        {
            get { return from; }
            set { from = value; }
        }

        public bool IsPaid
        {
            get { return isPaid; }
            set { isPaid = value; }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public DateTime? MaxPunch
        {
            get { return maxPunch; }
            set { maxPunch = value; }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public DateTime? MinWork
        {
            get { return minWork; }
            set { minWork = value; }
        }


        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public DateTime? MinimumDuration
        {
            get { return minimumDuration; }
            set { minimumDuration = value; }
        }

        /// <summary>
        /// PayOutside is a nullable bool, so it has three states: true, false, or null when not
        /// supplied.
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public bool? PayOutside
        {
            get { return payOutside; }
            set { payOutside = value; }
        }

        /// <summary>
        /// RestrictDuration is a plain bool that starts false; MinimumDuration and the other
        /// nullable limits are separate and are not cleared or set when it changes.
        /// </summary>
        public bool RestrictDuration
        {
            get { return restrictDuration; }
            set { restrictDuration = value; }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public DateTime? StartAt
        {
            get { return startAt; }
            set { startAt = value; }
        }

        public int Type
        {
            get { return type; }
            set { type = value; }
        }

        private int applyMode;
        private DateTime duration;
        private DateTime? elapsed;
        private int? from;
        private bool isPaid;
        private DateTime? maxPunch;
        private DateTime? minWork;
        private DateTime? minimumDuration;
        private bool? payOutside;
        private bool restrictDuration;
        private DateTime? startAt;
        /// <summary>
        /// Type starts at 1, not 0, so a new instance that is never assigned reports 1; ApplyMode
        /// starts at 0.
        /// </summary>
        private int type = 1;

        public LunchBreak()
        {
        }
    }
}
