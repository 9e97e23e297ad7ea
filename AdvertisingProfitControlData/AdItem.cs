/*
 * Entity for a named ad item that owns its actual sales, inventories and projections through
 * required foreign keys set up in the context.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace AdvertisingProfitControlData
{
    public class AdItem
    {
        /// <summary>
        /// The collections start as empty sets, so related rows can be added to a new item without
        /// a null check.
        /// </summary>
        public AdItem()
        {
            ActualSales = new HashSet<ActualSale>();
            Inventories = new HashSet<Inventory>();
            Projections = new HashSet<Projection>();
        }

        public int Id { get; set; }

        [Required]
        [StringLength(256)]
        public string Name { get; set; }

        [StringLength(256)]
        public string Description { get; set; }

        public virtual ICollection<ActualSale> ActualSales { get; set; }

        public virtual ICollection<Inventory> Inventories { get; set; }

        public virtual ICollection<Projection> Projections { get; set; }
    }
}
