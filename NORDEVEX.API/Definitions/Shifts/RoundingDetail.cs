/*
 * Rounding rule record made of a flag, two ints and an optional AttendanceCodeId that XML-RPC may
 * omit. The fields have no access modifier, so they are private by default.
 */
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions.Shifts
{
    public class RoundingDetail
    {
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public int? AttendanceCodeId
        {
            get { return attendanceCodeId; }
            set { attendanceCodeId = value; }
        }

        public bool Round
        {
            get { return round; }
            set { round = value; }
        }

        public int RoundTo
        {
            get { return roundTo; }
            set { roundTo = value; }
        }

        public int Value
        {
            // Inside the getter there is no implicit parameter, so value here names the field.
            get { return value; }
            // In a setter, the bare value is the incoming argument, so this.value is needed to
            // reach the field; without it the argument would be assigned to itself and the field
            // would never change.
            set { this.value = value; }
        }
        int? attendanceCodeId;
        bool round;
        int roundTo;
        int value;
    }
}
