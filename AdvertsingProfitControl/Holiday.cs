using System;

namespace AdvertsingProfitControl
{
    public enum Holidays
    {
        None,
        NewYearsDay,
        Thanksgiving,
        Christmas
    }

    /// <summary>
    /// The days on which the store is closed.
    /// </summary>
    public static class Holiday
    {
        public static Holidays IsHoliday(DateTime date)
        {
            if (date.Month == 1 && date.Day == 1)
                return Holidays.NewYearsDay;
            if (date.Month == 12 && date.Day == 25)
                return Holidays.Christmas;
            // Thanksgiving is the fourth Thursday of November, which falls on the 22nd to 28th.
            if (date.Month == 11 && date.DayOfWeek == DayOfWeek.Thursday && date.Day >= 22 && date.Day <= 28)
                return Holidays.Thanksgiving;
            return Holidays.None;
        }
    }
}
