/*
 * Maps the Version table, whose VersionNumber holds at most 32 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AdvertisingProfitControlData
{
    [Table(name: "Version")]
    public class Version
    {
        public int Id { get; set; }
        [StringLength(32)]
        public string VersionNumber { get; set; }
    }
}
