/*
 * Colours for grid rows by state, held in public static fields that other code can reassign.
 */
using System.Drawing;

namespace DataTableParsingEngine
{
    public class TableColors
    {
        public static Color EditingSaved = Color.ForestGreen;
        public static Color PendingEdit = Color.Yellow; 
        public static Color RowError = Color.Red;
        public static Color HeaderRow = Color.LightGray;
        public static Color MemberRow = Color.LightBlue;
        public static Color AdSpecial = Color.Silver;
        
    }
}
