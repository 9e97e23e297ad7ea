/*
 * Entity for one actual-sales row, tied to an ad item and a week-ending date and optionally to an
 * ad special; the context stores its text as varchar and its money values with two decimals.
 */
using System.ComponentModel.DataAnnotations;

namespace AdvertisingProfitControlData
{
    public class ActualSale
    {
        public int Id { get; set; }

        /// <summary>
        /// Sold and SalePrice are kept as text of up to 128 characters, so doing arithmetic on them
        /// means parsing them first.
        /// </summary>
        [StringLength(128)]
        public string Sold { get; set; }

        [StringLength(128)]
        public string SalePrice { get; set; }
      
        public decimal? TotalSales { get; set; }

        public decimal? Cost { get; set; }

        public decimal? ProfitReturn { get; set; }

        public decimal? TotalProfitReturn { get; set; }

        public int RowPosition { get; set; }

        public int RowAttribute { get; set; }

        public int FkAdItemId { get; set; }

        public int? FkAdSpecialId { get; set; }

        public int FkDateId { get; set; }

        public virtual AdItem AdItem { get; set; }

        public virtual AdSpecial AdSpecial { get; set; }

        public virtual WeekEndingDate WeekEndingDate { get; set; }
    }
}
