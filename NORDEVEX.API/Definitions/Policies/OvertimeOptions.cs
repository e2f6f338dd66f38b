/*
 * Combines a policy's overtime settings: three OvertimeDefinition tiers, a UseOvertime flag that
 * starts true, and optional weekly, daily and consecutive option objects.
 */
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions.Policies
{
    public class OvertimeOptions
    {
        /// <summary>
        /// Each of the three tiers is created together with this object. Overtime1 to Overtime3 are
        /// therefore not null on a new instance unless a caller sets them to null.
        /// </summary>
        private OvertimeDefinition overtime1 = new OvertimeDefinition();
        public OvertimeDefinition Overtime1
        {
            get { return overtime1; }
            set { overtime1 = value; }
        }
        private OvertimeDefinition overtime2 = new OvertimeDefinition();
        public OvertimeDefinition Overtime2
        {
            get { return overtime2; }
            set { overtime2 = value; }
        }
        private OvertimeDefinition overtime3 = new OvertimeDefinition();
        public OvertimeDefinition Overtime3
        {
            get { return overtime3; }
            set { overtime3 = value; }
        }
        private bool useOvertime = true;

        public bool UseOvertime
        {
            get { return useOvertime; }
            set { useOvertime = value; }
        }
        /// <summary>
        /// Weekly, Daily and Consecutive start null and are marked Ignore, so a struct may leave
        /// them out and they then stay null. Code reading them has to allow for null.
        /// </summary>
        private WeeklyOvertimeOptions weekly;
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public WeeklyOvertimeOptions Weekly
        {
            get { return weekly; }
            set { weekly = value; }
        }
        private DailyOvertimeOptions daily;
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public DailyOvertimeOptions Daily
        {
            get { return daily; }
            set { daily = value; }
        }
        private ConsecutiveOvertimeOptions consecutive;
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public ConsecutiveOvertimeOptions Consecutive
        {
            get { return consecutive; }
            set { consecutive = value; }
        }
    }
}
