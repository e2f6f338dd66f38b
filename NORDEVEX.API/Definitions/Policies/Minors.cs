/*
 * Holds one age-based work limit: an age, daily and weekly maximum hours, an Enabled flag and a
 * LastOut time. ExceptionOptions carries an array of these.
 */
using System;
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions.Policies
{
    public class Minors
    {
        private int age;
        public int Age
        {
            get { return age; }
            set { age = value; }
        }
        private double dayMax;
        public double DayMax
        {
            get { return dayMax; }
            set { dayMax = value; }
        }
        private bool enabled;
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
        /// <summary>
        /// A non-nullable DateTime, so it reads as DateTime.MinValue when never set.
        /// </summary>
        private DateTime lastOut;
        ///<summary>
        ///Time recorded outside of the Shift. This is returned by PayAsUsual.
        ///</summary>
        public DateTime LastOut
        {
            get { return lastOut; }
            set { lastOut = value; }
        }
        private double weekMax;
        public double WeekMax
        {
            get { return weekMax; }
            set { weekMax = value; }
        }
    }
}
