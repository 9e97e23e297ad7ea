/*
 * Entity class for one row of per-item sales figures, linked by foreign key ids to an ad item, an
 * optional ad special and a week, each id paired with a virtual navigation property.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace AdvertisingProfitControlData
{
    /// <summary>
    /// Sold and SalePrice are strings of up to 128 characters, while the money totals are nullable
    /// decimals.
    /// </summary>
    public class Projection
    {
        public int Id { get; set; }
        [StringLength(128)]
        public string Sold { get; set; }
        [StringLength(128)]
        public string SalePrice { get; set; }
        /// <summary>
        /// Totals are stored values; nothing in this class computes them from Sold or SalePrice.
        /// </summary>
        public Nullable<decimal> TotalSales { get; set; }
        public Nullable<decimal> Cost { get; set; }
        public Nullable<decimal> ProfitReturn { get; set; }
        public Nullable<decimal> TotalProfitReturn { get; set; }
        public int RowPosition { get; set; }
        public int RowAttribute { get; set; }
        public int FkAdItemId { get; set; }
        /// <summary>
        /// Nullable, so a row need not reference an ad special.
        /// </summary>
        public Nullable<int> FkAdSpecialId { get; set; }
        public int FkDateId { get; set; }
    
        public virtual AdItem AdItem { get; set; }
        public virtual AdSpecial AdSpecial { get; set; }
        public virtual WeekEndingDate WeekEndingDate { get; set; }
    }
}
