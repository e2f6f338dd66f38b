using System;
using System.Collections.Generic;

namespace Time_and_Attendance_System.Classes
{
  public static class DateUtils
  {
    /// <summary>
    /// Each lookup below always resolves, so Value never throws. Holiday names must stay distinct,
    /// because Dictionary.Add throws on a duplicate key.
    /// </summary>
    public static Dictionary<String, DateTime> GetHolidays(int year)
    {
      Dictionary<String, DateTime> holidays = new Dictionary<String, DateTime>();

      DateTime? newYear = GetNth(null, null, 1, year, 0, DayOfWeek.Monday, 1);
      holidays.Add("New Year's Day", newYear.Value);

      // With week 0 the DayOfWeek argument is ignored and dayNum is the fixed day of the month.
      DateTime? independenceDay = GetNth(null, null, 7, year, 0, DayOfWeek.Saturday, 4);
      holidays.Add("Independence Day", independenceDay.Value);

      DateTime? laborDay = GetNth(null, null, 9, year, 1, DayOfWeek.Monday, 1);
      holidays.Add("Labor Day", laborDay.Value);

      // Fourth Thursday. In 2024 November 1 is a Friday, so the Thursdays fall on 7, 14, 21 and
      // 28, and this gives the 28th.
      DateTime? thanksgiving = GetNth(null, null, 11, year, 4, DayOfWeek.Thursday, 1);
      holidays.Add("Thanksgiving Day", thanksgiving.Value);

      DateTime? christmas = GetNth(null, null, 12, year, 0, DayOfWeek.Thursday, 25);
      holidays.Add("Christmas", christmas.Value);

      return holidays;
    }

    /// <summary>
    /// Get the nth day of the month, optionally only for every nth year.
    /// </summary>
    /// <param name="startYear">Calculate from this year - set to null for any start year</param>
    /// <param name="every">Show only every nth year - set to null for every year</param>
    /// <param name="month">Month</param>
    /// <param name="year">Year</param>
    /// <param name="week">The week we are after - for -ve this is the nth week in reverse, so can count back from the end of the month</param>
    /// <param name="day">Day i.e. DayOfWeek.Monday</param>
    /// <param name="dayNum">Day number. if week == 0, this is simply sent to the constructor</param>
    /// <returns>Date if valid or null if not valid for that year</returns>
    static DateTime? GetNth(int? startYear, int? every, int month, int year, int week, DayOfWeek day, int dayNum)
    {
      // break early if not a valid year
      if (startYear.HasValue && every.HasValue && (year - startYear.Value) % every.Value != 0)
        return null;

      // if 0 then we don't need to work out which week, so return early
      if (week == 0)
        return new DateTime(year, month, dayNum);

      // else try to find x day every x week from the start of the month
      int weekCounter = 0;

      if (week > 0)
      {
        // The scan starts at dayNum, not at the 1st, and stops one month later. Fewer than week
        // matches in that span returns null.
        DateTime monthStart = new DateTime(year, month, dayNum);
        DateTime monthEnd = new DateTime(year, month, dayNum).AddMonths(1);
        int dir = 1;

        for (DateTime counter = monthStart; counter < monthEnd; counter = counter.AddDays(dir))
        {
          if (counter.DayOfWeek == day)
            weekCounter++;
          if (week == weekCounter)
            return counter;
        }
      }
      else
      {
        // With dayNum 1 this is the month's last day, so week -1 yields the last matching weekday.
        DateTime monthStart = new DateTime(year, month, dayNum).AddMonths(1).AddDays(-1);
        DateTime monthEnd = new DateTime(year, month, dayNum);
        int dir = -1;

        for (DateTime counter = monthStart; counter >= monthEnd; counter = counter.AddDays(dir))
        {
          if (counter.DayOfWeek == day)
            weekCounter++;
          if (-week == weekCounter)
            return counter;
        }
      }

      // else return invalid date
      return null;
    }
  }
}
