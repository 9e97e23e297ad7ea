/*
 * Holds nullable cost figures for one week, linked to a WeekEndingDate through FkDateId.
 */
namespace AdvertisingProfitControlData
{
    public class CostAnalysi
    {
        public int Id { get; set; }
        public decimal? SalesPerManHour { get; set; }
        public decimal? SalaryPercentage { get; set; }
        public decimal? SalaryDollar { get; set; }
        public decimal? Supplies { get; set; }
        public int FkDateId { get; set; }
    
        public virtual WeekEndingDate WeekEndingDate { get; set; }
    }
}
