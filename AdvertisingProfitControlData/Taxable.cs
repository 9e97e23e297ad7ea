/*
 * Maps one row of the Taxable table: seven nullable day amounts plus a Total for one week. Total
 * is stored as its own value and is not computed from the days here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AdvertisingProfitControlData
{
    [Table(name: "Taxable")]
    public class Taxable
    {
        public int Id { get; set; }
        public Nullable<decimal> Sunday { get; set; }
        public Nullable<decimal> Monday { get; set; }
        public Nullable<decimal> Tuesday { get; set; }
        public Nullable<decimal> Wednesday { get; set; }
        public Nullable<decimal> Thursday { get; set; }
        public Nullable<decimal> Friday { get; set; }
        public Nullable<decimal> Saturday { get; set; }
        public Nullable<decimal> Total { get; set; }
        public int FkDateId { get; set; }
    
        public virtual WeekEndingDate WeekEndingDate { get; set; }
    }
}
