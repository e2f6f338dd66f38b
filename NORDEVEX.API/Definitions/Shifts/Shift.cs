using System;
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions.Shifts
{
    /// <summary>
    /// One shift within a ShiftGroup. Gross, Id, LunchesAndBreaks and Total must be present in a
    /// received struct. Start and Stop may be missing, and then they stay null.
    /// </summary>
    public class Shift
    {
        private double gross;
        ///<summary>
        ///Amount of paid working hours in the shift.
        ///</summary>
        public double Gross
        {
            get { return gross; }
            set { gross = value; }
        }
        private ShiftId id;
        public ShiftId Id
        {
            get { return id; }
            set { id = value; }
        }
        private LunchBreak[] lunchesAndBreaks;
        ///<summary>
        ///Collection of related BreakLunches. This is used for both Break and 
        ///Lunch definitions.
        ///</summary>
        public LunchBreak[] LunchesAndBreaks
        {
            get { return lunchesAndBreaks; }
            set { lunchesAndBreaks = value; }
        }
        /// <summary>
        /// Nullable, so a struct without this member reads as null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? start;
        ///<summary>
        ///Start time of the Shift. This is returned by PayAsUsual API call.
        ///</summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public DateTime? Start
        {
            get { return start; }
            set { start = value; }
        }
        private DateTime? stop;
        ///<summary>
        ///Stop time of the Shift. This is returned by PayAsUsual API call.
        ///</summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public DateTime? Stop
        {
            get { return stop; }
            set { stop = value; }
        }
        private double total;
        ///<summary>
        ///Amount of total working hours in the shift.
        ///</summary>
        public double Total
        {
            get { return total; }
            set { total = value; }
        }
    }
}
