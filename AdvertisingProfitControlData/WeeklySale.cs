/*
 * Maps one week's sales as seven nullable day amounts plus TotalSales, linked to a WeekEndingDate.
 * TotalSales is stored, not computed from the days.
 */
using System;

namespace AdvertisingProfitControlData
{
    public class WeeklySale
    {
        public int Id { get; set; }
        public Nullable<decimal> Sunday { get; set; }
        public Nullable<decimal> Monday { get; set; }
        public Nullable<decimal> Tuesday { get; set; }
        public Nullable<decimal> Wednesday { get; set; }
        public Nullable<decimal> Thursday { get; set; }
        public Nullable<decimal> Friday { get; set; }
        public Nullable<decimal> Saturday { get; set; }
        public Nullable<decimal> TotalSales { get; set; }
        public int FkDateId { get; set; }
    
        public virtual WeekEndingDate WeekEndingDate { get; set; }
    }
}
