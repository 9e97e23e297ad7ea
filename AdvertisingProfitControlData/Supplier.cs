/*
 * Maps a supplier and its invoices. The constructor starts Invoices as an empty HashSet, so
 * invoices can be added before any are loaded.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace AdvertisingProfitControlData
{
    public class Supplier
    {
        public Supplier()
        {
            Invoices = new HashSet<Invoice>();
        }
    
        public int Id { get; set; }
        [StringLength(256)]
        public string Name { get; set; }
        [StringLength(256)]
        public string Description { get; set; }
    
        public virtual ICollection<Invoice> Invoices { get; set; }
    }
}
