/*
 * Describes one daily overtime tier with plain properties: the OT1 to OT3 hour values, an overtime
 * level id, and Active and Reset flags.
 */
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions.Policies
{
    public class DailyOvertime
    {
        private bool active = true;
        public bool Active
        {
            get { return active; }
            set { active = value; }
        }
        private double ot1;

        public double OT1
        {
            get { return ot1; }
            set { ot1 = value; }
        }
        private double ot2;
        public double OT2
        {
            get { return ot2; }
            set { ot2 = value; }
        }
        private double ot3;
        public double OT3
        {
            get { return ot3; }
            set { ot3 = value; }
        }
        /// <summary>
        /// The field name differs from the OTLevelId property, and XML-RPC.NET uses the property
        /// name. The value starts at 1, not 0.
        /// </summary>
        private int overtimeLevelId = 1;
        public int OTLevelId
        {
            get { return overtimeLevelId; }
            set { overtimeLevelId = value; }
        }
        private bool reset;
        public bool Reset
        {
            get { return reset; }
            set { reset = value; }
        }
    }
}
