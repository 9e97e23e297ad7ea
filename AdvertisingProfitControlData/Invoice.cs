/*
 * Maps one invoice row that belongs to one Supplier and one week through its two foreign keys.
 * InvoiceNumber is required. InvoiceDate is stored as a date column, so any time of day is
 * dropped.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AdvertisingProfitControlData
{
    public class Invoice
    {
        public int Id { get; set; }
        [Column(TypeName = "date")]
        public System.DateTime InvoiceDate { get; set; }
        [Required]
        [StringLength(256)]
        public string InvoiceNumber { get; set; }
        public Nullable<decimal> InvoiceNetAmountAtCost { get; set; }
        public Nullable<decimal> InvoiceNetAmount { get; set; }
        [StringLength(256)] 
        public string InvoiceNote { get; set; }
        public int FkSupplierId { get; set; }
        public int FkDateId { get; set; }
    
        public virtual WeekEndingDate WeekEndingDate { get; set; }
        public virtual Supplier Supplier { get; set; }
    }
}
