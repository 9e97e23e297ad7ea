/*
 * Entity Framework 6 context that exposes one set per entity and, in OnModelCreating, maps text
 * columns to non-Unicode types, money columns to decimal(19,2) and every relationship with an
 * explicit foreign key. The connection string is kept in a static field, so the first context must
 * be built with a string; after that the parameterless constructor reuses it. Most child tables
 * hang off WeekEndingDate, AdItem or Supplier through required keys with cascade delete switched
 * off, while links to AdSpecial are optional.
 */
using System;
using System.Data.Entity;

namespace AdvertisingProfitControlData
{
    public class AdvertisingProfitControlDbContext : DbContext
    {
        /// <summary>
        /// Stores the string in the static field as well as passing it to the base, so later
        /// parameterless constructions in the same process connect to the same database; each call
        /// overwrites the previous value.
        /// </summary>
        public AdvertisingProfitControlDbContext(string connectionString) : base(connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// Works only after the other constructor has run at least once; otherwise
        /// ValidateConnectionString throws before the base context is created.
        /// </summary>
        public AdvertisingProfitControlDbContext() : base(ValidateConnectionString())
        {
        }

        /// <summary>
        /// Shared by all instances and visible across the assembly; the empty string marks a value
        /// that has not been set yet.
        /// </summary>
        internal static string ConnectionString = string.Empty;

        static string ValidateConnectionString()
        {
            // The value is compared only against the empty marker, so any other value stored
            // earlier is returned unchanged. The failure is raised as an
            // OperationCanceledException, so a caller that wants to catch it must catch that type.
            if (ConnectionString == string.Empty)
            {
                throw new OperationCanceledException("A connection string must be specified.");
            }
            return ConnectionString;
        }

        public virtual DbSet<ActualSale> ActualSales { get; set; }

        public virtual DbSet<AdItem> AdItems { get; set; }

        public virtual DbSet<AdSpecial> AdSpecials { get; set; }

        public virtual DbSet<CostAnalysi> CostAnalysis { get; set; }

        public virtual DbSet<Inventory> Inventories { get; set; }

        public virtual DbSet<Invoice> Invoices { get; set; }

        public virtual DbSet<Note> Notes { get; set; }

        public virtual DbSet<Projection> Projections { get; set; }

        public virtual DbSet<Supplier> Suppliers { get; set; }

        public virtual DbSet<Taxable> Taxables { get; set; }

        /// <summary>
        /// Version here is the entity type in this namespace, not System.Version, because types in
        /// the enclosing namespace are found before those brought in by the using directive; its
        /// VersionNumber property is mapped below.
        /// </summary>
        public virtual DbSet<Version> Versions { get; set; }

        public virtual DbSet<WeekEndingDate> WeekEndingDates { get; set; }

        public virtual DbSet<WeeklySale> WeeklySales { get; set; }

        /// <summary>
        /// Fluent settings here take precedence over conventions and data annotations; the entity
        /// classes' StringLength and Required attributes still supply lengths and nullability,
        /// while this method adds column types, precision and relationship rules.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // IsUnicode(false) makes the string column varchar rather than nvarchar, which limits
            // its characters to the database code page; the same setting is repeated for every
            // text property below.
            modelBuilder.Entity<ActualSale>()
                .Property(e => e.Sold)
                .IsUnicode(false);

            modelBuilder.Entity<ActualSale>()
                .Property(e => e.SalePrice)
                .IsUnicode(false);

            // Precision 19 with scale 2 allows up to 17 digits before the decimal point and 2
            // after, so a value such as 12.345 cannot keep its third decimal place; every money
            // column below uses the same setting.
            modelBuilder.Entity<ActualSale>()
                .Property(e => e.TotalSales)
                .HasPrecision(19, 2);

            modelBuilder.Entity<ActualSale>()
                .Property(e => e.Cost)
                .HasPrecision(19, 2);

            modelBuilder.Entity<ActualSale>()
                .Property(e => e.ProfitReturn)
                .HasPrecision(19, 2);

            modelBuilder.Entity<ActualSale>()
                .Property(e => e.TotalProfitReturn)
                .HasPrecision(19, 2);

            modelBuilder.Entity<AdItem>()
                .Property(e => e.Name)
                .IsUnicode(false);

            modelBuilder.Entity<AdItem>()
                .Property(e => e.Description)
                .IsUnicode(false);

            // Required relationship: FkAdItemId cannot be null, and because cascade delete is off,
            // deleting an AdItem that still has actual sales, inventories or projections fails at
            // the database instead of removing them.
            modelBuilder.Entity<AdItem>()
                .HasMany(e => e.ActualSales)
                .WithRequired(e => e.AdItem)
                .HasForeignKey(e => e.FkAdItemId)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<AdItem>()
                .HasMany(e => e.Inventories)
                .WithRequired(e => e.AdItem)
                .HasForeignKey(e => e.FkAdItemId)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<AdItem>()
                .HasMany(e => e.Projections)
                .WithRequired(e => e.AdItem)
                .HasForeignKey(e => e.FkAdItemId)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<AdSpecial>()
                .Property(e => e.Name)
                .IsUnicode(false);

            modelBuilder.Entity<AdSpecial>()
                .Property(e => e.Description)
                .IsUnicode(false);

            // Optional relationship on the nullable FkAdSpecialId, so a child row may have no
            // special. Cascade delete is left to convention, and the convention does not cascade
            // optional relationships.
            modelBuilder.Entity<AdSpecial>()
                .HasMany(e => e.ActualSales)
                .WithOptional(e => e.AdSpecial)
                .HasForeignKey(e => e.FkAdSpecialId);

            modelBuilder.Entity<AdSpecial>()
                .HasMany(e => e.Inventories)
                .WithOptional(e => e.AdSpecial)
                .HasForeignKey(e => e.FkAdSpecialId);

            modelBuilder.Entity<AdSpecial>()
                .HasMany(e => e.Projections)
                .WithOptional(e => e.AdSpecial)
                .HasForeignKey(e => e.FkAdSpecialId);

            // Every decimal in CostAnalysi, rates included, is held to two decimal places.
            modelBuilder.Entity<CostAnalysi>()
                .Property(e => e.SalesPerManHour)
                .HasPrecision(19, 2);

            modelBuilder.Entity<CostAnalysi>()
                .Property(e => e.SalaryPercentage)
                .HasPrecision(19, 2);

            modelBuilder.Entity<CostAnalysi>()
                .Property(e => e.SalaryDollar)
                .HasPrecision(19, 2);

            modelBuilder.Entity<CostAnalysi>()
                .Property(e => e.Supplies)
                .HasPrecision(19, 2);

            // Inventory quantities are string properties, so only their text column type is set
            // here and no numeric precision applies to them.
            modelBuilder.Entity<Inventory>()
                .Property(e => e.BeginningInventory)
                .IsUnicode(false);

            modelBuilder.Entity<Inventory>()
                .Property(e => e.Recieved)
                .IsUnicode(false);

            modelBuilder.Entity<Inventory>()
                .Property(e => e.TotalInventory)
                .IsUnicode(false);

            modelBuilder.Entity<Inventory>()
                .Property(e => e.EndingInventory)
                .IsUnicode(false);

            // InvoiceNumber is text, so leading zeros or letters are kept as entered; the two net
            // amounts are money columns with two decimals.
            modelBuilder.Entity<Invoice>()
                .Property(e => e.InvoiceNumber)
                .IsUnicode(false);

            modelBuilder.Entity<Invoice>()
                .Property(e => e.InvoiceNetAmountAtCost)
                .HasPrecision(19, 2);

            modelBuilder.Entity<Invoice>()
                .Property(e => e.InvoiceNetAmount)
                .HasPrecision(19, 2);

            modelBuilder.Entity<Invoice>()
                .Property(e => e.InvoiceNote)
                .IsUnicode(false);

            modelBuilder.Entity<Note>()
                .Property(e => e.Remark)
                .IsUnicode(false);

            modelBuilder.Entity<Projection>()
                .Property(e => e.Sold)
                .IsUnicode(false);

            modelBuilder.Entity<Projection>()
                .Property(e => e.SalePrice)
                .IsUnicode(false);

            modelBuilder.Entity<Projection>()
                .Property(e => e.TotalSales)
                .HasPrecision(19, 2);

            modelBuilder.Entity<Projection>()
                .Property(e => e.Cost)
                .HasPrecision(19, 2);

            modelBuilder.Entity<Projection>()
                .Property(e => e.ProfitReturn)
                .HasPrecision(19, 2);

            modelBuilder.Entity<Projection>()
                .Property(e => e.TotalProfitReturn)
                .HasPrecision(19, 2);

            modelBuilder.Entity<Supplier>()
                .Property(e => e.Name)
                .IsUnicode(false);

            modelBuilder.Entity<Supplier>()
                .Property(e => e.Description)
                .IsUnicode(false);

            // Every Invoice needs a Supplier; because cascade delete is off, a supplier cannot be
            // deleted while invoices still reference it.
            modelBuilder.Entity<Supplier>()
                .HasMany(e => e.Invoices)
                .WithRequired(e => e.Supplier)
                .HasForeignKey(e => e.FkSupplierId)
                .WillCascadeOnDelete(false);

            // Taxable holds one amount per weekday plus a Total, all at two decimals; nothing here
            // ties Total to the sum of the days.
            modelBuilder.Entity<Taxable>()
                .Property(e => e.Sunday)
                .HasPrecision(19, 2);

            modelBuilder.Entity<Taxable>()
                .Property(e => e.Monday)
                .HasPrecision(19, 2);

            modelBuilder.Entity<Taxable>()
                .Property(e => e.Tuesday)
                .HasPrecision(19, 2);

            modelBuilder.Entity<Taxable>()
                .Property(e => e.Wednesday)
                .HasPrecision(19, 2);

            modelBuilder.Entity<Taxable>()
                .Property(e => e.Thursday)
                .HasPrecision(19, 2);

            modelBuilder.Entity<Taxable>()
                .Property(e => e.Friday)
                .HasPrecision(19, 2);

            modelBuilder.Entity<Taxable>()
                .Property(e => e.Saturday)
                .HasPrecision(19, 2);

            modelBuilder.Entity<Taxable>()
                .Property(e => e.Total)
                .HasPrecision(19, 2);

            modelBuilder.Entity<Version>()
                .Property(e => e.VersionNumber)
                .IsUnicode(false);

            // WeekEndingDate is the required parent of eight child types, each linked through
            // FkDateId with cascade delete off. A week row can therefore be removed only after all
            // its sales, cost analyses, inventories, invoices, notes, projections, taxables and
            // weekly sales are gone.
            modelBuilder.Entity<WeekEndingDate>()
                .HasMany(e => e.ActualSales)
                .WithRequired(e => e.WeekEndingDate)
                .HasForeignKey(e => e.FkDateId)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<WeekEndingDate>()
                .HasMany(e => e.CostAnalysis)
                .WithRequired(e => e.WeekEndingDate)
                .HasForeignKey(e => e.FkDateId)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<WeekEndingDate>()
                .HasMany(e => e.Inventories)
                .WithRequired(e => e.WeekEndingDate)
                .HasForeignKey(e => e.FkDateId)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<WeekEndingDate>()
                .HasMany(e => e.Invoices)
                .WithRequired(e => e.WeekEndingDate)
                .HasForeignKey(e => e.FkDateId)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<WeekEndingDate>()
                .HasMany(e => e.Notes)
                .WithRequired(e => e.WeekEndingDate)
                .HasForeignKey(e => e.FkDateId)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<WeekEndingDate>()
                .HasMany(e => e.Projections)
                .WithRequired(e => e.WeekEndingDate)
                .HasForeignKey(e => e.FkDateId)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<WeekEndingDate>()
                .HasMany(e => e.Taxables)
                .WithRequired(e => e.WeekEndingDate)
                .HasForeignKey(e => e.FkDateId)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<WeekEndingDate>()
                .HasMany(e => e.WeeklySales)
                .WithRequired(e => e.WeekEndingDate)
                .HasForeignKey(e => e.FkDateId)
                .WillCascadeOnDelete(false);

            // WeeklySale follows Taxable's per-day layout, with TotalSales in place of Total.
            modelBuilder.Entity<WeeklySale>()
                .Property(e => e.Sunday)
                .HasPrecision(19, 2);

            modelBuilder.Entity<WeeklySale>()
                .Property(e => e.Monday)
                .HasPrecision(19, 2);

            modelBuilder.Entity<WeeklySale>()
                .Property(e => e.Tuesday)
                .HasPrecision(19, 2);

            modelBuilder.Entity<WeeklySale>()
                .Property(e => e.Wednesday)
                .HasPrecision(19, 2);

            modelBuilder.Entity<WeeklySale>()
                .Property(e => e.Thursday)
                .HasPrecision(19, 2);

            modelBuilder.Entity<WeeklySale>()
                .Property(e => e.Friday)
                .HasPrecision(19, 2);

            modelBuilder.Entity<WeeklySale>()
                .Property(e => e.Saturday)
                .HasPrecision(19, 2);

            modelBuilder.Entity<WeeklySale>()
                .Property(e => e.TotalSales)
                .HasPrecision(19, 2);
        }
    }
}
