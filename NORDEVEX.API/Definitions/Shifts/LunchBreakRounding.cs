using System;

namespace NORDEVEX.API.Definitions.Shifts
{
    /// <summary>
    /// Lunch breaks before and after rounding
    /// </summary>
    public class LunchBreakRounding : BaseDefinition
    {
        /// <summary>
        /// Required array of rounding details. A response without it fails to map, while an empty
        /// array is accepted.
        /// </summary>
        private RoundingDetail[] details;

        /// <summary>
        /// Array of lunch breaks pairs
        /// </summary>
        public RoundingDetail[] Details
        {
            get
            {
                return this.details;
            }
            set
            {
                this.details = value;
            }
        }
    }
}
