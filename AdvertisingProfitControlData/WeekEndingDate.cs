/*
 * Maps one week's end date, which every weekly record shown here links to through its FkDateId
 * key. EndingDate is stored as a date column, without a time. The constructor starts each of the
 * eight collections as an empty HashSet, so records can be added to a new week before anything is
 * loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace AdvertisingProfitControlData
{
    public class WeekEndingDate
    {
        public WeekEndingDate()
        {
            ActualSales = new HashSet<ActualSale>();
            CostAnalysis = new HashSet<CostAnalysi>();
            Inventories = new HashSet<Inventory>();
            Invoices = new HashSet<Invoice>();
            Notes = new HashSet<Note>();
            Projections = new HashSet<Projection>();
            Taxables = new HashSet<Taxable>();
            WeeklySales = new HashSet<WeeklySale>();
        }
    
        public int Id { get; set; }
        [Column(TypeName = "date")]
        public System.DateTime EndingDate { get; set; }
    
        public virtual ICollection<ActualSale> ActualSales { get; set; }
        public virtual ICollection<CostAnalysi> CostAnalysis { get; set; }
        public virtual ICollection<Inventory> Inventories { get; set; }
        public virtual ICollection<Invoice> Invoices { get; set; }
        public virtual ICollection<Note> Notes { get; set; }
        public virtual ICollection<Projection> Projections { get; set; }
        public virtual ICollection<Taxable> Taxables { get; set; }
        public virtual ICollection<WeeklySale> WeeklySales { get; set; }
    }
}
