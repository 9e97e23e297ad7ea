/*
 * Classifies a grid row by scanning its data cells, as new, incomplete, header, member or
 * ad-special. GetRowAttribute compares a lone populated value against a static list of ad-special
 * names. BuildAdSpecialListings fills that list from the database, and every instance shares it.
 * The list must be built before rows are parsed, or no row comes back as AdSpecialRow. The cell
 * count tells the sales layout from the inventory layout, and that choice decides which columns
 * count as data.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AdvertisingProfitControlData;

namespace DataTableParsingEngine
{
    public class RowParser
    {
        public enum RowAttribute
        {
            NewRow,
            IncompleteRow,
            AdSpecialRow,
            RepeatedRow,
            MemberRow,
            HeaderRow,
            UnAssigned
        }

        /// <summary>
        /// Shared by every instance and written only by BuildAdSpecialListings; empty until that
        /// runs.
        /// </summary>
        private static readonly List<string> AdSpecialGroups = new List<string>();

        public static void BuildAdSpecialListings()
        {
            // Cleared first, so a second call reloads the names instead of appending duplicates.
            AdSpecialGroups.Clear();

            using (var dbContext = new AdvertisingProfitControlDbContext())
                AdSpecialGroups.AddRange(dbContext.AdSpecials.Select(x => x.Name));
        }

        private static string CheckForGroupKeyWord(string cellContents)
        {
            var groupTitle = string.Empty;
            // Compares ignoring case but returns the name as stored; an empty result means nothing
            // matched.
            var matchingAdSpecials = AdSpecialGroups.Where(adSpecialName => adSpecialName.Equals(cellContents, System.StringComparison.InvariantCultureIgnoreCase)).ToArray();

            if (matchingAdSpecials.Length != 0)
            {
                groupTitle = matchingAdSpecials.First();
            }
            return groupTitle;
        }

        public RowAttribute GetRowAttribute(DataGridViewRow row)
        {
            if (row == null)
            {
                return RowAttribute.IncompleteRow;
            }

            if (row.IsNewRow)
            {
                return RowAttribute.NewRow;
            }

            // Data cells are those after column 0 (Id) and before the IsDirty column of the sales
            // layout, else of the inventory layout.
            var isDirtyCellCol = row.Cells.Count == System.Enum.GetNames(typeof(TableGroupParser.SalesTableColumns)).Length
                ? (int)TableGroupParser.SalesTableColumns.IsDirty
                : (int)TableGroupParser.InventoryTableColumns.IsDirty;

            var populatedCellsFormattedValues = new List<string>();

            // Kept when only the first data cell has content and that content is not an ad-special
            // name.
            var rowAttribute = RowAttribute.MemberRow;

            // Counts every cell visited, skipped ones included, so cellColumn == 1 marks the first
            // data cell after Id.
            var cellColumn = 0;
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (cell.ColumnIndex >= isDirtyCellCol || cell.ColumnIndex == 0)
                {
                    cellColumn++;
                    continue;
                }

                // Whitespace, zeros and dots are stripped only to test for content, so "0", "0.00"
                // or " " count as empty while "10" counts; the unstripped value is what gets
                // stored.
                var significantText = new string(cell.EditedFormattedValue.ToString().Where(c => !char.IsWhiteSpace(c)).ToArray());
                significantText = significantText.Replace("0", "");
                significantText = significantText.Replace(".", "");
                if (significantText != "")
                {
                    populatedCellsFormattedValues.Add(cell.EditedFormattedValue.ToString());
                }
                else if (significantText == "" && cellColumn == 1)
                {
                    // A blank first data cell makes the whole row incomplete, whatever the later
                    // cells hold.
                    return RowAttribute.IncompleteRow;
                }
                cellColumn++;
            }

            // Two or more populated data cells mark a header row.
            if (populatedCellsFormattedValues.Count > 1)
            {
                rowAttribute = RowAttribute.HeaderRow;
            }
            else if (populatedCellsFormattedValues.Count == 1)
            {
                var groupKeyWord = CheckForGroupKeyWord(populatedCellsFormattedValues[0]);

                if (groupKeyWord != string.Empty)
                {

                    return RowAttribute.AdSpecialRow;
                }
            }

            return rowAttribute;
        }
    }
}
