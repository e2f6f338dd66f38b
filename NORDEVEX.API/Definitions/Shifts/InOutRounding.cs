using System.Xml.Serialization;
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions.Shifts
{
    /// <summary>
    /// Rounding tables for a shift group's in and out punches. Each array may be null or empty.
    /// StopDetails is not used when the owning ShiftGroup has IsFlex set.
    /// </summary>
    public class InOutRounding : BaseDefinition
    {
        private RoundingDetail[] durationDetails;
        ///<summary>
        ///Minutes for rounding duration
        ///</summary>
        public RoundingDetail[] DurationDetails
        {
            get { return durationDetails; }
            set { durationDetails = value; }
        }
        private RoundingDetail[] startDetails;
        ///<summary>
        ///Minutes for rounding start
        ///</summary>
        public RoundingDetail[] StartDetails
        {
            get { return startDetails; }
            set { startDetails = value; }
        }
        private RoundingDetail[] stopDetails;
        ///<summary>
        ///Minutes for rounding stop. Not used for flex shifts.
        ///</summary>
        public RoundingDetail[] StopDetails
        {
            get { return stopDetails; }
            set { stopDetails = value; }
        }
    }
}
