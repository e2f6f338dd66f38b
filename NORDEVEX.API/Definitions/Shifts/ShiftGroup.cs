/*
 * Defines a group of shifts as a BaseDefinition. It holds a Shift array, a Differential array with
 * a UseDifferentials flag, an IsFlex flag and up to four rounding rule ids, all as plain get/set
 * properties.
 */
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions.Shifts
{
    public class ShiftGroup : BaseDefinition
    {
        /// <summary>
        /// All four rounding ids are nullable and marked Ignore, so each may be absent from a
        /// struct and then stays null, meaning no id is given. The Shifts and Differentials arrays
        /// carry no such mark.
        /// </summary>
        private int? breakRoundingId;
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public int? BreakRoundingId
        {
            get { return breakRoundingId; }
            set { breakRoundingId = value; }
        }
        private Differential[] differentials;
        public Differential[] Differentials
        {
            get { return differentials; }
            set { differentials = value; }
        }
        private int? inOutRoundingId;
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public int? InOutRoundingId
        {
            get { return inOutRoundingId; }
            set { inOutRoundingId = value; }
        }
        private bool isFlex;

        public bool IsFlex
        {
            get { return isFlex; }
            set { isFlex = value; }
        }
        private int? lunchRoundingId;
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public int? LunchRoundingId
        {
            get { return lunchRoundingId; }
            set { lunchRoundingId = value; }
        }
        private int? outsideRoundingId;
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public int? OutsideRoundingId
        {
            get { return outsideRoundingId; }
            set { outsideRoundingId = value; }
        }
        private Shift[] shifts;
        public Shift[] Shifts
        {
            get { return shifts; }
            set { shifts = value; }
        }
        /// <summary>
        /// Defaults to false regardless of Differentials, so the array may be filled while this
        /// flag is off.
        /// </summary>
        private bool useDifferentials;

        public bool UseDifferentials
        {
            get { return useDifferentials; }
            set { useDifferentials = value; }
        }
    }
}
