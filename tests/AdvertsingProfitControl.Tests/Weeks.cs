/*
 * Creates one complete week of test data and returns its week-ending record. It adds projections,
 * inventories and actual sales for three items, two supplier invoices, daily sales and taxable
 * totals, a cost analysis and a note, all tied to the new week. Items and suppliers are looked up
 * by name and reused when they already exist. Everything is written by the single save at the end.
 */
using System;
using System.Linq;
using AdvertisingProfitControlData;

namespace AdvertsingProfitControl.Tests
{
    /// <summary>Stores a week of records through the data model, as a test's own setup.</summary>
    internal static class Weeks
    {
        /// <summary>
        /// Queries stored rows by name and adds a new item only when none is found, so an item
        /// saved by an earlier call is reused rather than duplicated.
        /// </summary>
        private static AdItem Item(AdvertisingProfitControlDbContext context, string name) =>
            context.AdItems.FirstOrDefault(a => a.Name == name) ?? context.AdItems.Add(new AdItem { Name = name });

        private static Supplier Supplier(AdvertisingProfitControlDbContext context, string name) =>
            context.Suppliers.FirstOrDefault(s => s.Name == name) ?? context.Suppliers.Add(new Supplier { Name = name });

        /// <summary>
        /// Bananas and Bread, then Whole Milk under the "Weekly Deals" ad special; invoices from
        /// Acme Foods (250.00) and Fresh Farms (120.50); daily sales with Monday at zero.
        /// </summary>
        public static WeekEndingDate Create(DateTime ending)
        {
            // Runs before the context opens so that the Single lookup below finds the special;
            // Single throws if there are no matching rows or more than one.
            RecordTests.EnsureAdSpecial("Weekly Deals");
            using (var context = new AdvertisingProfitControlDbContext())
            {
                var week = context.WeekEndingDates.Add(new WeekEndingDate { EndingDate = ending });
                var special = context.AdSpecials.Single(a => a.Name == "Weekly Deals");
                // Only Whole Milk is linked to the special, and row positions are 1, 2 and 4.
                var rows = new[]
                {
                    new { Name = "Bananas", Sold = "10", Price = "0.59", Sales = 5.90m, Cost = 3m, Profit = 0.29m, Special = (int?)null, Position = 1 },
                    new { Name = "Bread", Sold = "4", Price = "2.50", Sales = 10m, Cost = 6m, Profit = 1m, Special = (int?)null, Position = 2 },
                    new { Name = "Whole Milk", Sold = "5", Price = "2/$5.00", Sales = 5m, Cost = 3m, Profit = 0.5m, Special = (int?)special.Id, Position = 4 }
                };
                foreach (var row in rows)
                {
                    var item = Item(context, row.Name);
                    // The total is profit times Sold parsed as an integer, e.g. Bananas 0.29 × 10
                    // = 2.90, so Sold must stay a whole-number string.
                    context.Projections.Add(new Projection { AdItem = item, WeekEndingDate = week, Sold = row.Sold, SalePrice = row.Price, TotalSales = row.Sales, Cost = row.Cost, ProfitReturn = row.Profit, TotalProfitReturn = row.Profit * int.Parse(row.Sold), RowPosition = row.Position, FkAdSpecialId = row.Special });
                    // Every item gets the same counts, with 20 beginning plus 40 received giving
                    // the total of 60.
                    context.Inventories.Add(new Inventory { AdItem = item, WeekEndingDate = week, BeginningInventory = "20", Recieved = "40", TotalInventory = "60", EndingInventory = "15", RowPosition = row.Position, FkAdSpecialId = row.Special });
                    // Actual sales use a fixed 45 sold, so Bread's total is 10 × 4 = 40 and its
                    // total profit is 1 × 45 = 45.
                    context.ActualSales.Add(new ActualSale { AdItem = item, WeekEndingDate = week, Sold = "45", SalePrice = row.Price, TotalSales = row.Sales * 4, Cost = row.Cost, ProfitReturn = row.Profit, TotalProfitReturn = row.Profit * 45, RowPosition = row.Position, FkAdSpecialId = row.Special });
                }
                context.Invoices.Add(new Invoice { WeekEndingDate = week, Supplier = Supplier(context, "Acme Foods"), InvoiceDate = ending.AddDays(-4), InvoiceNumber = "1001", InvoiceNetAmountAtCost = 250m, InvoiceNote = "weekly order" });
                context.Invoices.Add(new Invoice { WeekEndingDate = week, Supplier = Supplier(context, "Fresh Farms"), InvoiceDate = ending.AddDays(-2), InvoiceNumber = "2002", InvoiceNetAmountAtCost = 120.50m, InvoiceNote = "produce" });
                // The total matches the day values: 1000 + 0 + 900 + 950 + 1100 + 1300 + 1500 =
                // 6750.
                context.WeeklySales.Add(new WeeklySale { WeekEndingDate = week, Sunday = 1000, Monday = 0, Tuesday = 900, Wednesday = 950, Thursday = 1100, Friday = 1300, Saturday = 1500, TotalSales = 6750 });
                // Each taxable day is a tenth of that day's sales, so the total is 675.
                context.Taxables.Add(new Taxable { WeekEndingDate = week, Sunday = 100, Monday = 0, Tuesday = 90, Wednesday = 95, Thursday = 110, Friday = 130, Saturday = 150, Total = 675 });
                context.CostAnalysis.Add(new CostAnalysi { WeekEndingDate = week, SalesPerManHour = 85.50m, SalaryPercentage = 0.12m, SalaryDollar = 843.75m, Supplies = 45m });
                context.Notes.Add(new Note { WeekEndingDate = week, Remark = "Cold week, bananas sold well." });
                context.SaveChanges();
                return week;
            }
        }
    }
}
