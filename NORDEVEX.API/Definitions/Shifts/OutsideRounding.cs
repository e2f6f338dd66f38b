namespace NORDEVEX.API.Definitions.Shifts
{
    public class OutsideRounding : BaseDefinition
    {
        /// <summary>
        /// Stored as a multiplier, not as minutes: 1 is 15, 2 is 30, 3 is 45 and 4 is 60 minutes. A
        /// new instance holds 0, which is outside the accepted range, until it is set.
        /// </summary>
        private int round;
        ///<summary>
        ///Accepted values are: 1, 2, 3 or 4. 
        ///This number represents minutes in increments of 15. This sets the rounding of the Shift start.
        ///</summary>
        public int Round
        {
            get { return round; }
            set { round = value; }
        }
        private int roundOut;
        ///<summary>
        ///Accepted values are: 1, 2, 3 or 4. 
        ///This number represents minutes in increments of 15. This sets the rounding of the Shift stop.
        ///</summary>
        public int RoundOut
        {
            get { return roundOut; }
            set { roundOut = value; }
        }
        /// <summary>
        /// With Split 2 the limit is 2 × 15 = 30 minutes. An in punch 60 minutes early exceeds it
        /// and is split.
        /// </summary>
        private int split;
        ///<summary>
        ///Accepted values are: 1, 2, 3 or 4. 
        ///This number represents minutes in increments of 15. 
        ///This sets the maximum number of minutes an employee can punch in late or punch out early without it being split.
        ///For example, with Split set to 2, punching in an hour early would split the first punch, and the Shift wouldn't be
        ///assigned to it. Punching out 15 min after a Stop time of a Shift would merge the out punch with the last
        ///work status, and leave it out for a manager editing.
        ///</summary>
        public int Split
        {
            get { return split; }
            set { split = value; }
        }
        private int splitOut;
        ///<summary>
        ///Accepted values are: 1, 2, 3 or 4. 
        ///This sets the minimum number of minutes an employee must be early or late to split the punch. 
        ///Splits are based on forecast and forecast our.
        ///</summary>
        public int SplitOut
        {
            get { return splitOut; }
            set { splitOut = value; }
        }
    }
}
