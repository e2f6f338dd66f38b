namespace NORDEVEX.API.Definitions.Shifts
{
    /// <summary>
    /// Shift unique identifier
    /// </summary>
    public class ShiftId
    {
        /// <summary>
        /// A shift is identified by both values together. Both are required ints, so whichever is
        /// left unset goes out as 0.
        /// </summary>
        private int shiftGroupId;
        private int shiftNumber;

        /// <summary>
        /// Id of shift group
        /// </summary>
        public int ShiftGroupId
        {
            get
            {
                return this.shiftGroupId;
            }
            set
            {
                this.shiftGroupId = value;
            }
        }

        /// <summary>
        /// Shift number
        /// </summary>
        public int ShiftNumber
        {
            get
            {
                return this.shiftNumber;
            }
            set
            {
                this.shiftNumber = value;
            }
        }
    }
}
