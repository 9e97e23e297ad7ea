/*
 * Keeps the two group-flag checkbox columns of a sales or inventory grid in step with how
 * RowParser classifies each row, so that a header directly followed by members becomes a group
 * head and the rows under it become its members. PaintRowGroups and PaintInventoryRowGroups each
 * walk rows downward from a starting index, classify the previous, current and next row, and pass
 * header rows to a local EditHeaderAbove and member rows to a local member editor. Those local
 * functions write flags and row colours straight into the grid and share the method's dirty
 * variable. A row's IsDirty cell is set only when one of its flags actually changes value. A row
 * whose one filled cell names an ad special is classified AdSpecialRow only after
 * RowParser.BuildAdSpecialListings has loaded the names; before that it is treated as a member.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DataTableParsingEngine
{
    /// <summary>
    /// Holds the column layouts and two static group-painting passes; it keeps no state of its own,
    /// so each pass reads and writes only the grids it is given.
    /// </summary>
    public class TableGroupParser
    {
        /// <summary>
        /// Column order of the sales grid; its nine names are the count that both this class and
        /// RowParser compare with a grid's column count to tell sales from inventory, so adding or
        /// removing a member changes that test.
        /// </summary>
        public enum SalesTableColumns
        {
            Id,
            AdItem,
            Sold,
            SalePrice,
            TotalSales,
            Cost,
            ProfitReturn,
            TotalProfitReturn,
            /// <summary>
            /// RowParser ignores every column at or after this index when counting filled cells,
            /// and the passes write true here when they change a row's flags.
            /// </summary>
            IsDirty
        }

        /// <summary>
        /// Column order of the inventory grid; IsDirty is 6 here, which PaintInventoryRowGroups
        /// uses as a fixed index and RowParser uses for any row whose cell count is not nine.
        /// </summary>
        public enum InventoryTableColumns
        {
            Id,
            AdItem,
            BeginningInventory,
            Recieved,
            Total,
            EndingInventory,
            IsDirty
        }

        /// <summary>
        /// Column order of an invoice grid; its IsDirty also falls at index 6.
        /// </summary>
        public enum InvoiceTableColumns
        {
            Id,
            InvoiceDate,
            Supplier,
            InvoiceNumber,
            InvoiceNetAmountAtCost,
            InvoiceNote,
            IsDirty
        }



        /// <summary>
        /// Walks rows from startingIndex and rewrites the two group-flag checkboxes per row from
        /// the RowParser classification. Returns true when any row was marked dirty. Without
        /// fullScan it stops at the first header that ends its group.
        /// </summary>
        public static bool PaintRowGroups(DataGridView table, int startingIndex, bool fullScan = false)
        {
            // GetRowAttribute reads no instance fields, so a single instance serves every
            // classification in the pass.
            var rowParser = new RowParser();
            // Sales layout defaults; a grid with fewer columns than SalesTableColumns gets the
            // alternate indexes below.
            var adItemCellCol = 1;
            var headerBoldCellCol = 2;
            var isDirtyCellCol = (int)SalesTableColumns.IsDirty;
            // Captured and set by the local functions below, so the value returned at either exit
            // includes every flag change made before it.
            var dirty = false;

            // Any grid with fewer than nine columns, such as a seven-column inventory grid, takes
            // the inventory indexes.
            if (table.ColumnCount < Enum.GetNames(typeof(SalesTableColumns)).Length)
            {
                // With these indexes column 2 is set for a group head and column 5 for a member,
                // and IsDirty is written to column 6.
                adItemCellCol = 2;
                headerBoldCellCol = 5;
                isDirtyCellCol = (int)InventoryTableColumns.IsDirty;
            }

            // RowCount - 1 skips the trailing new row, so rowIndex + 1 always indexes an existing
            // row.
            for (var rowIndex = startingIndex; rowIndex < table.RowCount - 1; rowIndex++)
            {
                // Only HeaderRow and MemberRow lead to edits; NewRow, IncompleteRow and
                // AdSpecialRow rows are passed over, but they still matter when they are the
                // neighbour of another row.
                var rowAttribute = rowParser.GetRowAttribute(table.Rows[rowIndex]);

                // UnAssigned stands for no row above at index 0; EditHeaderAbove uses it to leave
                // a top header alone.
                var previousRowAttribute = RowParser.RowAttribute.UnAssigned;
                if (rowIndex > 0)
                {
                    previousRowAttribute = rowParser.GetRowAttribute(table.Rows[rowIndex - 1]);
                }

                // When the trailing row is the grid's new row it classifies as NewRow, so a header
                // just above it counts as having no member below.
                var nextRowAttribute = RowParser.RowAttribute.UnAssigned;
                if (rowIndex + 1 < table.RowCount)
                {
                    nextRowAttribute = rowParser.GetRowAttribute(table.Rows[rowIndex + 1]);
                }

                // Example from index 0 over header, member, member, header, header: row 0 is left
                // alone, row 1 makes rows 0 and 1 head and first member, row 2 joins because row 1
                // carries headerBold, and row 3, a header with no member below, is cleared and
                // ends the scan unless fullScan is set.
                switch (rowAttribute)
                {
                    case RowParser.RowAttribute.HeaderRow:
                        // A true result means a group boundary was resolved and the scan can stop
                        // early; the dirty flag gathered so far is returned.
                        if (EditHeaderAbove(rowIndex, previousRowAttribute, nextRowAttribute)) return dirty;
                        break;
                    case RowParser.RowAttribute.MemberRow:
                        // A member's group depends on the row above, so this call may also rewrite
                        // row rowIndex - 1 when that row is a header.
                        EditSalesMemberRow(rowIndex, previousRowAttribute);
                        break;
                }
            }
            // Reached when the loop runs out, either because no header ended a group or because
            // fullScan kept it going; a startingIndex at or beyond RowCount - 1 returns false
            // without touching the grid.
            return dirty;

            // Handles a header-classified row by looking at the row above: two headers in a row
            // mean the upper one is no group head, so its flags are cleared.
            bool EditHeaderAbove(int rowIndex, RowParser.RowAttribute previousRowAttribute, RowParser.RowAttribute nextRowAttribute)
            {
                // Returns true only when the current header was cleared and fullScan is false;
                // every other path returns false so the loop continues.
                switch (previousRowAttribute)
                {
                    case RowParser.RowAttribute.HeaderRow:
                        // The upper header is dirtied only if it had a flag set that is now being
                        // cleared, so unchanged rows are not saved again.
                        if (((bool)table.Rows[rowIndex - 1].Cells[adItemCellCol].EditedFormattedValue
                            || (bool)table.Rows[rowIndex - 1].Cells[headerBoldCellCol].EditedFormattedValue))
                        {
                            table.Rows[rowIndex - 1].Cells[isDirtyCellCol].Value = true;
                            dirty = true;
                            table.Rows[rowIndex - 1].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                            table.Rows[rowIndex - 1].DefaultCellStyle.BackColor = default(Color);
                        }
                        // The flags are written whether or not the row was dirtied, so a row
                        // already at false/false gets the same values again and stays clean.
                        table.Rows[rowIndex - 1].Cells[adItemCellCol].Value = false;
                        table.Rows[rowIndex - 1].Cells[headerBoldCellCol].Value = false;                        
                        // If a member follows, this row becomes the group head (adItem true,
                        // headerBold false) and the next row its first member (adItem false,
                        // headerBold true).
                        switch (nextRowAttribute)
                        {
                            case RowParser.RowAttribute.MemberRow:
                                // Dirty test for the head pattern: the row differs when adItem is
                                // off or headerBold is on.
                                if (!(bool)table.Rows[rowIndex].Cells[adItemCellCol].EditedFormattedValue
                                    || (bool)table.Rows[rowIndex].Cells[headerBoldCellCol].EditedFormattedValue)
                                {

                                    table.Rows[rowIndex].Cells[isDirtyCellCol].Value = true;
                                    dirty = true;
                                    table.Rows[rowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                                    table.Rows[rowIndex].DefaultCellStyle.BackColor = default(Color);
                                }
                                table.Rows[rowIndex].Cells[adItemCellCol].Value = true;
                                table.Rows[rowIndex].Cells[headerBoldCellCol].Value = false;
                                // Set after the dirty block so the HeaderRow colour replaces the
                                // default colour that block assigns; the PendingEdit mark stays on
                                // the row header cell.
                                table.Rows[rowIndex].DefaultCellStyle.BackColor = TableColors.HeaderRow;
                                // rowIndex + 1 is in range here because the loop stops before the
                                // last row.
                                if ((bool) table.Rows[rowIndex + 1].Cells[adItemCellCol].EditedFormattedValue
                                    || !(bool) table.Rows[rowIndex + 1].Cells[headerBoldCellCol].EditedFormattedValue)
                                {
                                    
                                    // Dirty test for the member pattern: the next row differs when
                                    // adItem is on or headerBold is off.
                                    table.Rows[rowIndex + 1].Cells[isDirtyCellCol].Value = true;
                                    dirty = true;
                                    table.Rows[rowIndex + 1].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                                    table.Rows[rowIndex + 1].DefaultCellStyle.BackColor = default(Color);
                                }

                                table.Rows[rowIndex + 1].Cells[adItemCellCol].Value = false;
                                table.Rows[rowIndex + 1].Cells[headerBoldCellCol].Value = true;
                                // As with the head, the member colour is applied after any dirty
                                // block so it replaces that block's default colour.
                                table.Rows[rowIndex + 1].DefaultCellStyle.BackColor = TableColors.MemberRow;
                                break;
                            // No member follows, so this header stands alone and both flags are
                            // cleared.
                            default:
                                // The stand-alone header is dirtied only if either flag was set
                                // before clearing.
                                if ((bool) table.Rows[rowIndex].Cells[adItemCellCol].EditedFormattedValue
                                    || (bool) table.Rows[rowIndex].Cells[headerBoldCellCol].EditedFormattedValue)
                                {

                                    table.Rows[rowIndex].Cells[isDirtyCellCol].Value = true;
                                    dirty = true;
                                    table.Rows[rowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                                    table.Rows[rowIndex].DefaultCellStyle.BackColor = default(Color);
                                }
                                table.Rows[rowIndex].Cells[adItemCellCol].Value = false;
                                table.Rows[rowIndex].Cells[headerBoldCellCol].Value = false;
                                table.Rows[rowIndex].DefaultCellStyle.BackColor = default(Color);
                                // Without fullScan the pass stops here, taking this header as the
                                // end of the group just painted; rows further down are left for a
                                // later call.
                                if (!fullScan) return true;
                                break;
                        }
                        break;
                    // Reached when the row above is not a header: a member, an incomplete,
                    // ad-special or new row, or UnAssigned at index 0.
                    default:
                        // A header with no row above, or with a member directly below, is left as
                        // is and the scan goes on.
                        switch (previousRowAttribute)
                        {
                            case RowParser.RowAttribute.UnAssigned:
                                return false;
                        }
                        switch (nextRowAttribute)
                        {
                            case RowParser.RowAttribute.MemberRow:
                                // Leaving the header is enough here because on the next iteration
                                // the member below sees a HeaderRow above it, and
                                // EditSalesMemberRow then writes this row's head flags.
                                return false;
                        }
                        // A header after a non-header with no member below heads nothing, so both
                        // of its flags are cleared.
                        if ((bool) table.Rows[rowIndex].Cells[adItemCellCol].EditedFormattedValue
                            || (bool) table.Rows[rowIndex].Cells[headerBoldCellCol].EditedFormattedValue)
                        {                            
                            table.Rows[rowIndex].Cells[isDirtyCellCol].Value = true;
                            dirty = true;
                            table.Rows[rowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                            table.Rows[rowIndex].DefaultCellStyle.BackColor = default(Color);
                        }
                        table.Rows[rowIndex].Cells[adItemCellCol].Value = false;
                        table.Rows[rowIndex].Cells[headerBoldCellCol].Value = false;
                        table.Rows[rowIndex].DefaultCellStyle.BackColor = default(Color);
                        if (!fullScan) return true;
                        break;
                }
                return false;
            }

            // Handles a member row: after a header it fixes both rows as head and first member;
            // after a member it stays in the group only if that member is flagged as one.
            void EditSalesMemberRow(int rowIndex, RowParser.RowAttribute previousRowAttribute)
            {
                // Only the row above is consulted; the row below is handled when the loop reaches
                // it.
                switch (previousRowAttribute)
                {
                    // Header above: both rows are rewritten even if already painted, and each is
                    // dirtied only if it differed from its target pattern.
                    case RowParser.RowAttribute.HeaderRow:
                        if (!(bool) table.Rows[rowIndex - 1].Cells[adItemCellCol].EditedFormattedValue
                            || (bool) table.Rows[rowIndex - 1].Cells[headerBoldCellCol].EditedFormattedValue)
                        {

                            table.Rows[rowIndex - 1].Cells[isDirtyCellCol].Value = true;
                            dirty = true;
                            table.Rows[rowIndex - 1].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                            table.Rows[rowIndex - 1].DefaultCellStyle.BackColor = default(Color);
                        }
                        // In the sales pass the head pattern is adItem true and headerBold false;
                        // the member pattern is the reverse.
                        table.Rows[rowIndex - 1].Cells[adItemCellCol].Value = true;
                        table.Rows[rowIndex - 1].Cells[headerBoldCellCol].Value = false;
                        table.Rows[rowIndex - 1].DefaultCellStyle.BackColor = TableColors.HeaderRow;
                        if ((bool) table.Rows[rowIndex].Cells[adItemCellCol].EditedFormattedValue
                            || !(bool) table.Rows[rowIndex].Cells[headerBoldCellCol].EditedFormattedValue)
                        {

                            table.Rows[rowIndex].Cells[isDirtyCellCol].Value = true;
                            dirty = true;
                            table.Rows[rowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                            table.Rows[rowIndex].DefaultCellStyle.BackColor = default(Color);
                        }
                        table.Rows[rowIndex].Cells[adItemCellCol].Value = false;
                        table.Rows[rowIndex].Cells[headerBoldCellCol].Value = true;
                        table.Rows[rowIndex].DefaultCellStyle.BackColor = TableColors.MemberRow;
                        break;
                    // When startingIndex falls inside a group, the row above was not painted in
                    // this pass, so its stored headerBold alone decides whether this row stays in
                    // the group.
                    case RowParser.RowAttribute.MemberRow:
                        // Membership chains down: a member keeps its flag only while the row above
                        // still carries headerBold.
                        if ((bool) table.Rows[rowIndex - 1].Cells[headerBoldCellCol].EditedFormattedValue)
                        {
                            // Target is the member pattern; the row is dirtied if adItem is on or
                            // headerBold is off.
                            if ((bool) table.Rows[rowIndex].Cells[adItemCellCol].EditedFormattedValue
                                || !(bool) table.Rows[rowIndex].Cells[headerBoldCellCol].EditedFormattedValue)
                            {

                                table.Rows[rowIndex].Cells[isDirtyCellCol].Value = true;
                                dirty = true;
                                table.Rows[rowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                                table.Rows[rowIndex].DefaultCellStyle.BackColor = default(Color);
                            }
                            table.Rows[rowIndex].Cells[adItemCellCol].Value = false;
                            table.Rows[rowIndex].Cells[headerBoldCellCol].Value = true;
                            table.Rows[rowIndex].DefaultCellStyle.BackColor = TableColors.MemberRow;
                        }
                        else
                        {
                            // The row above is not flagged as a member, so this row is cut off
                            // from any group and cleared, dirtied only if a flag was set.
                            if ((bool) table.Rows[rowIndex].Cells[adItemCellCol].EditedFormattedValue
                                || (bool) table.Rows[rowIndex].Cells[headerBoldCellCol].EditedFormattedValue)
                            {

                                table.Rows[rowIndex].Cells[isDirtyCellCol].Value = true;
                                dirty = true;
                                table.Rows[rowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                                table.Rows[rowIndex].DefaultCellStyle.BackColor = default(Color);
                            }
                            table.Rows[rowIndex].Cells[adItemCellCol].Value = false;
                            table.Rows[rowIndex].Cells[headerBoldCellCol].Value = false;
                            table.Rows[rowIndex].DefaultCellStyle.BackColor = default(Color);
                        }
                        break;
                    // A member with no header or member above belongs to no group, so both flags
                    // are cleared and the row is dirtied only if one was set.
                    default:
                        // Reached for a member at index 0 or below an incomplete, ad-special or
                        // new row.
                        if ((bool) table.Rows[rowIndex].Cells[adItemCellCol].EditedFormattedValue
                            || (bool) table.Rows[rowIndex].Cells[headerBoldCellCol].EditedFormattedValue)
                        {

                            table.Rows[rowIndex].Cells[isDirtyCellCol].Value = true;
                            dirty = true;
                            table.Rows[rowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                            table.Rows[rowIndex].DefaultCellStyle.BackColor = default(Color);
                        }
                        // This branch sets no back colour itself; the row takes the default colour
                        // only when the dirty block above runs.
                        table.Rows[rowIndex].Cells[adItemCellCol].Value = false;
                        table.Rows[rowIndex].Cells[headerBoldCellCol].Value = false;
                        break;
                }
            }

        }

        /// <summary>
        /// Inventory version of the group pass. Rows are classified from masterGridView and flags
        /// written into inventoryDataGridView, so both grids must have the same rows in the same
        /// order. The flag roles are swapped here: headerBoldCellCol marks the head and
        /// adItemCellCol the member.
        /// </summary>
        public static bool PaintInventoryRowGroups(DataGridView inventoryDataGridView, DataGridView masterGridView, int startingIndex, bool fullScan = false)
        {
            // Fixed indexes: there is no column-count check here, so the inventory layout is
            // assumed, with IsDirty at column 6.
            const int adItemCellCol = 1;
            const int headerBoldCellCol = 2;
            const int isDirtyCellCol = (int)InventoryTableColumns.IsDirty;
            var rowParser = new RowParser();
            var dirty = false;


            // Bound comes from the inventory grid, but masterGridView is indexed with it; a master
            // grid with fewer rows throws.
            for (var rowIndex = startingIndex; rowIndex < inventoryDataGridView.RowCount - 1; rowIndex++)
            {
                // Classification reads masterGridView, whose own cell count picks RowParser's
                // layout, while every flag read and write below goes to inventoryDataGridView at
                // the same row index.
                var rowAttribute = rowParser.GetRowAttribute(masterGridView.Rows[rowIndex]);


                var previousRowAttribute = RowParser.RowAttribute.UnAssigned;
                if (rowIndex > 0)
                {
                    previousRowAttribute = rowParser.GetRowAttribute(masterGridView.Rows[rowIndex - 1]);
                }

                var nextRowAttribute = RowParser.RowAttribute.UnAssigned;
                if (rowIndex + 1 < inventoryDataGridView.RowCount)
                {
                    nextRowAttribute = rowParser.GetRowAttribute(masterGridView.Rows[rowIndex + 1]);
                }

                switch (rowAttribute)
                {
                    case RowParser.RowAttribute.HeaderRow:

                        // As in the sales pass, a true result means the current header was cleared
                        // without fullScan, and the pass ends returning the dirty flag gathered so
                        // far.
                        if (EditHeaderAbove(rowIndex, previousRowAttribute, nextRowAttribute)) return dirty;

                        break;

                    case RowParser.RowAttribute.MemberRow:
                        EditInventoryMemberRow(rowIndex, previousRowAttribute);

                        break;
                }
            }
            return dirty;


            // Makes the same decisions as the sales EditHeaderAbove, but marks a head with
            // headerBold true and adItem false and a member with headerBold false and adItem true.
            bool EditHeaderAbove(int rowIndex, RowParser.RowAttribute previousRowAttribute, RowParser.RowAttribute nextRowAttribute)
            {
                switch (previousRowAttribute)
                {
                    case RowParser.RowAttribute.HeaderRow:
                        // The upper of two stacked headers is dirtied only if either flag was set
                        // before both are cleared.
                        if (((bool) inventoryDataGridView.Rows[rowIndex - 1].Cells[headerBoldCellCol].EditedFormattedValue
                            || (bool) inventoryDataGridView.Rows[rowIndex - 1].Cells[adItemCellCol].EditedFormattedValue))
                        {

                            inventoryDataGridView.Rows[rowIndex - 1].Cells[isDirtyCellCol].Value = true;
                            dirty = true;
                            inventoryDataGridView.Rows[rowIndex - 1].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                            inventoryDataGridView.Rows[rowIndex - 1].DefaultCellStyle.BackColor = default(Color);
                        }
                        inventoryDataGridView.Rows[rowIndex - 1].Cells[headerBoldCellCol].Value = false;
                        inventoryDataGridView.Rows[rowIndex - 1].Cells[adItemCellCol].Value = false;
                        switch (nextRowAttribute)
                        {
                            case RowParser.RowAttribute.MemberRow:
                                // Dirty test for the head pattern: headerBold is off or adItem is
                                // on.
                                if (!(bool) inventoryDataGridView.Rows[rowIndex].Cells[headerBoldCellCol].EditedFormattedValue
                                    || (bool) inventoryDataGridView.Rows[rowIndex].Cells[adItemCellCol].EditedFormattedValue)
                                {

                                    inventoryDataGridView.Rows[rowIndex].Cells[isDirtyCellCol].Value = true;
                                    dirty = true;
                                    inventoryDataGridView.Rows[rowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                                    inventoryDataGridView.Rows[rowIndex].DefaultCellStyle.BackColor = default(Color);
                                }
                                inventoryDataGridView.Rows[rowIndex].Cells[headerBoldCellCol].Value = true;
                                inventoryDataGridView.Rows[rowIndex].Cells[adItemCellCol].Value = false;
                                inventoryDataGridView.Rows[rowIndex].DefaultCellStyle.BackColor = TableColors.HeaderRow;
                                // Unlike the sales pass, the member row's back colour is not reset
                                // here when it is dirtied.
                                if ((bool) inventoryDataGridView.Rows[rowIndex + 1].Cells[headerBoldCellCol].EditedFormattedValue
                                    || !(bool) inventoryDataGridView.Rows[rowIndex + 1].Cells[adItemCellCol].EditedFormattedValue)
                                {
                                    
                                    inventoryDataGridView.Rows[rowIndex + 1].Cells[isDirtyCellCol].Value = true;
                                    dirty = true;
                                    inventoryDataGridView.Rows[rowIndex + 1].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                                }
                                // The next row becomes the first member; rowIndex + 1 is in range
                                // because the loop stops before the inventory grid's last row.
                                inventoryDataGridView.Rows[rowIndex + 1].Cells[headerBoldCellCol].Value = false;
                                inventoryDataGridView.Rows[rowIndex + 1].Cells[adItemCellCol].Value = true;
                                inventoryDataGridView.Rows[rowIndex + 1].DefaultCellStyle.BackColor = TableColors.MemberRow;
                                break;
                            default:
                                // The default colour is applied after the flags whether or not the
                                // row was dirtied.
                                if ((bool) inventoryDataGridView.Rows[rowIndex].Cells[headerBoldCellCol].EditedFormattedValue
                                    || (bool) inventoryDataGridView.Rows[rowIndex].Cells[adItemCellCol].EditedFormattedValue)
                                {

                                    inventoryDataGridView.Rows[rowIndex].Cells[isDirtyCellCol].Value = true;
                                    dirty = true;
                                    inventoryDataGridView.Rows[rowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                                }
                                inventoryDataGridView.Rows[rowIndex].Cells[headerBoldCellCol].Value = false;
                                inventoryDataGridView.Rows[rowIndex].Cells[adItemCellCol].Value = false;
                                inventoryDataGridView.Rows[rowIndex].DefaultCellStyle.BackColor = default(Color);
                                // Ends the pass early unless fullScan is set, as in the sales
                                // pass.
                                if (!fullScan) return true;
                                break;
                        }
                        break;
                    default:
                        // A header at index 0, or one with a member below, is left for
                        // EditInventoryMemberRow to paint when the loop reaches that member.
                        switch (previousRowAttribute)
                        {
                            case RowParser.RowAttribute.UnAssigned:
                                return false;
                        }
                        switch (nextRowAttribute)
                        {
                            case RowParser.RowAttribute.MemberRow:
                                return false;
                        }
                        if ((bool) inventoryDataGridView.Rows[rowIndex].Cells[headerBoldCellCol].EditedFormattedValue
                            || (bool) inventoryDataGridView.Rows[rowIndex].Cells[adItemCellCol].EditedFormattedValue)
                        {

                            inventoryDataGridView.Rows[rowIndex].Cells[isDirtyCellCol].Value = true;
                            dirty = true;
                            inventoryDataGridView.Rows[rowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                        }
                        inventoryDataGridView.Rows[rowIndex].Cells[headerBoldCellCol].Value = false;
                        inventoryDataGridView.Rows[rowIndex].Cells[adItemCellCol].Value = false;
                        inventoryDataGridView.Rows[rowIndex].DefaultCellStyle.BackColor = default(Color);
                        if (!fullScan) return true;
                        break;
                }
                return false;
            }

            // Same structure as EditSalesMemberRow with the flag roles swapped, so the chain check
            // reads the upper row's adItem, which marks members in this layout.
            void EditInventoryMemberRow(int rowIndex, RowParser.RowAttribute previousRowAttribute)
            {
                switch (previousRowAttribute)
                {
                    case RowParser.RowAttribute.HeaderRow:
                        // The head is dirtied when headerBold is off or adItem is on; its colour
                        // is then set to HeaderRow below.
                        if (!(bool) inventoryDataGridView.Rows[rowIndex - 1].Cells[headerBoldCellCol].EditedFormattedValue
                            || (bool) inventoryDataGridView.Rows[rowIndex - 1].Cells[adItemCellCol].EditedFormattedValue)
                        {

                            inventoryDataGridView.Rows[rowIndex - 1].Cells[isDirtyCellCol].Value = true;
                            dirty = true;
                            inventoryDataGridView.Rows[rowIndex - 1].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                        }
                        inventoryDataGridView.Rows[rowIndex - 1].Cells[headerBoldCellCol].Value = true;
                        inventoryDataGridView.Rows[rowIndex - 1].Cells[adItemCellCol].Value = false;
                        inventoryDataGridView.Rows[rowIndex - 1].DefaultCellStyle.BackColor = TableColors.HeaderRow;
                        if ((bool) inventoryDataGridView.Rows[rowIndex].Cells[headerBoldCellCol].EditedFormattedValue
                            || !(bool) inventoryDataGridView.Rows[rowIndex].Cells[adItemCellCol].EditedFormattedValue)
                        {

                            inventoryDataGridView.Rows[rowIndex].Cells[isDirtyCellCol].Value = true;
                            dirty = true;
                            inventoryDataGridView.Rows[rowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                        }
                        inventoryDataGridView.Rows[rowIndex].Cells[headerBoldCellCol].Value = false;
                        inventoryDataGridView.Rows[rowIndex].Cells[adItemCellCol].Value = true;
                        inventoryDataGridView.Rows[rowIndex].DefaultCellStyle.BackColor = TableColors.MemberRow;
                        break;
                    case RowParser.RowAttribute.MemberRow:
                        // The row above is itself a MemberRow here, so membership continues only
                        // while that row carries the adItem member flag.
                        if ((bool) inventoryDataGridView.Rows[rowIndex - 1].Cells[adItemCellCol].EditedFormattedValue)
                        {
                            if ((bool) inventoryDataGridView.Rows[rowIndex].Cells[headerBoldCellCol].EditedFormattedValue
                                || !(bool) inventoryDataGridView.Rows[rowIndex].Cells[adItemCellCol].EditedFormattedValue)
                            {

                                inventoryDataGridView.Rows[rowIndex].Cells[isDirtyCellCol].Value = true;
                                dirty = true;
                                inventoryDataGridView.Rows[rowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                            }
                            inventoryDataGridView.Rows[rowIndex].Cells[headerBoldCellCol].Value = false;
                            inventoryDataGridView.Rows[rowIndex].Cells[adItemCellCol].Value = true;
                            inventoryDataGridView.Rows[rowIndex].DefaultCellStyle.BackColor = TableColors.MemberRow;
                        }
                        else
                        {
                            if ((bool) inventoryDataGridView.Rows[rowIndex].Cells[headerBoldCellCol].EditedFormattedValue
                                || (bool) inventoryDataGridView.Rows[rowIndex].Cells[adItemCellCol].EditedFormattedValue)
                            {

                                inventoryDataGridView.Rows[rowIndex].Cells[isDirtyCellCol].Value = true;
                                dirty = true;
                                inventoryDataGridView.Rows[rowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                            }
                            inventoryDataGridView.Rows[rowIndex].Cells[headerBoldCellCol].Value = false;
                            inventoryDataGridView.Rows[rowIndex].Cells[adItemCellCol].Value = false;
                            inventoryDataGridView.Rows[rowIndex].DefaultCellStyle.BackColor = default(Color);
                        }
                        break;
                    default:
                        // A member with no header or member above is cleared; its colour is reset
                        // only when the dirty block runs.
                        if ((bool) inventoryDataGridView.Rows[rowIndex].Cells[headerBoldCellCol].EditedFormattedValue
                            || (bool) inventoryDataGridView.Rows[rowIndex].Cells[adItemCellCol].EditedFormattedValue)
                        {

                            inventoryDataGridView.Rows[rowIndex].Cells[isDirtyCellCol].Value = true;
                            dirty = true;
                            inventoryDataGridView.Rows[rowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                            inventoryDataGridView.Rows[rowIndex].DefaultCellStyle.BackColor = default(Color);
                        }
                        inventoryDataGridView.Rows[rowIndex].Cells[headerBoldCellCol].Value = false;
                        inventoryDataGridView.Rows[rowIndex].Cells[adItemCellCol].Value = false;
                        break;
                }
            }
        }


    }
}
