namespace NORDEVEX.API.Definitions.Policies
{
    public class ReturnCallOptions
    {
        private double returnCallHours;
        ///<summary>
        ///Hours that will be credited to employee.
        ///</summary>
        public double RcHours
        {
            get { return returnCallHours; }
            set { returnCallHours = value; }
        }
        /// <summary>
        /// Defaults to 1, so credited hours go to the category with id 1 unless this is set.
        /// </summary>
        private int returnCallRate = 1;
        ///<summary>
        ///Hours will be credited to the time category with id = RcRate.
        ///</summary>
        public int RcRate
        {
            get { return returnCallRate; }
            set { returnCallRate = value; }
        }
        /// <summary>
        /// Off by default. RcHours and RcRate keep their values either way.
        /// </summary>
        private bool useReturnCall;

        public bool UseReturnCall
        {
            get { return useReturnCall; }
            set { useReturnCall = value; }
        }
    }
}
