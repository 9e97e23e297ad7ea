/*
 * Entity for a named ad special that actual sales, inventories and projections can optionally
 * point to through a nullable key.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace AdvertisingProfitControlData
{
    public class AdSpecial
    {
        public AdSpecial()
        {
            ActualSales = new HashSet<ActualSale>();
            Inventories = new HashSet<Inventory>();
            Projections = new HashSet<Projection>();
        }

        public int Id { get; set; }

        /// <summary>
        /// Name must be present and at most 256 characters long; the context stores it as varchar.
        /// </summary>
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
