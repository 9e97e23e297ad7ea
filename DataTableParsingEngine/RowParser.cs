using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AdvertisingProfitControlData;

namespace DataTableParsingEngine
{
    /// <summary>
    /// Sorts a grid row into a RowAttribute from how many of its data cells hold a value.
    /// </summary>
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
        /// Names of ad-special groups; empty until BuildAdSpecialListings runs, so until then no
        /// row is classified AdSpecialRow.
        /// </summary>
        private static readonly List<string> AdSpecialGroups = new List<string>();

        /// <summary>
        /// Reloads the ad-special names from the database and replaces the cached list.
        /// </summary>
        public static void BuildAdSpecialListings()
        {
            AdSpecialGroups.Clear();

            using (var dbContext = new AdvertisingProfitControlDbContext())
                AdSpecialGroups.AddRange(dbContext.AdSpecials.Select(x => x.Name));
        }

        /// <summary>
        /// Returns the stored ad-special name that matches cellContents ignoring case, or an empty
        /// string when none matches.
        /// </summary>
        private static string CheckForGroupKeyWord(string cellContents)
        {
            var groupTitle = string.Empty;
            var matchingAdSpecial = AdSpecialGroups.Where(adI => adI.Equals(cellContents, System.StringComparison.InvariantCultureIgnoreCase));
            var enumerable = matchingAdSpecial as string[] ?? matchingAdSpecial.ToArray();

            if (enumerable.ToArray().Length != 0)
            {
                groupTitle = enumerable.ToArray().First();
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

            // Data cells are those after column 0 (Id) and before this index: 8 for the sales
            // layout, else 6.
            var headerBoldCellCol = row.Cells.Count == System.Enum.GetNames(typeof(TableGroupParser.SalesTableColumns)).Length ? 8 : 6;

            var populatedCellsFormattedValues = new List<string>();

            var rowAttribute = RowAttribute.MemberRow;

            var cellRow = 0;
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (cell.ColumnIndex >= headerBoldCellCol || cell.ColumnIndex == 0)
                {
                    cellRow++;
                    continue;
                }

                // A cell counts as empty after whitespace, '0' and '.' are removed, so "0.00" and
                // " 0 " count as empty but "10" does not.
                var onlyWhiteSpaceString = new string(cell.EditedFormattedValue.ToString().Where(c => !char.IsWhiteSpace(c)).ToArray());
                onlyWhiteSpaceString = onlyWhiteSpaceString.Replace("0", "");
                onlyWhiteSpaceString = onlyWhiteSpaceString.Replace(".", "");
                if (onlyWhiteSpaceString != "")
                {
                    populatedCellsFormattedValues.Add(cell.EditedFormattedValue.ToString());
                }
                else if (onlyWhiteSpaceString == "" && cellRow == 1)
                {
                    return RowAttribute.IncompleteRow;
                }
                cellRow++;
            }

            // Two or more filled cells make a header; one filled cell is a member unless its text
            // names an ad special.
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
