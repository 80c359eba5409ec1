/*
 * Turns a transaction type code, a frequency code and raw number or day-list strings into the
 * display texts of the systematic grid. The four header and label methods all get their noun from
 * GetUnitText, so only that word changes with the type. The number formatters parse with the
 * invariant culture, so a string that is not a number throws FormatException.
 */
using System.Globalization;

namespace FT.MutualFundBL
{
    /// <summary>
    /// Texts and formatted values of the systematic order grid.
    /// </summary>
    public static class MFCommonMethods
    {
        #region Transaction type texts

        //SIP pays installments, SWP withdrawals and STP transfers; any other type reads as SIP.
        private static string GetUnitText(string strTransactionType)
        {
            switch (strTransactionType)
            {
                case "SWP":
                    return "Withdrawal";
                case "STP":
                    return "Transfer";
                default:
                    return "Installment";
            }
        }
        public static string GetNoOfInstHeaderText(string strTransactionType)
        {
            // For "SWP" this gives "No. of Withdrawals"; an unknown code gives "No. of
            // Installments".
            return "No. of " + GetUnitText(strTransactionType) + "s";
        }
        public static string GetAmtperInstHeaderText(string strTransactionType)
        {
            return "Amount per " + GetUnitText(strTransactionType);
        }
        public static string GetNoOfInstLabelText(string strTransactionType)
        {
            return "Min. " + GetUnitText(strTransactionType) + "s: ";
        }
        public static string GetAmtperInstLabelText(string strTransactionType)
        {
            return "Min. " + GetUnitText(strTransactionType) + " Amount: ";
        }

        #endregion
        #region Value formatting

        public static string GetFrequencyText(string strFrequency)
        {
            switch (strFrequency)
            {
                case "D": return "Daily";
                case "W": return "Weekly";
                case "F": return "Fortnightly";
                case "M": return "Monthly";
                case "Q": return "Quarterly";
                case "H": return "Half Yearly";
                case "Y": return "Yearly";
                // An unknown code is returned as it is, so "X" stays "X".
                default: return strFrequency;
            }
        }
        public static string FormatNoOfInstallment(string strNoOfInstallment)
        {
            // Thousands separators and a decimal point are accepted, and the "0" format drops the
            // fraction digits, so "6.00" gives "6".
            return decimal.Parse(strNoOfInstallment, NumberStyles.Number, CultureInfo.InvariantCulture).ToString("0", CultureInfo.InvariantCulture);
        }
        public static string FormatAmountperInstallment(string strAmount)
        {
            // "N2" in the invariant culture adds comma grouping and two decimals, so "1500" gives
            // "1,500.00".
            return decimal.Parse(strAmount, NumberStyles.Number, CultureInfo.InvariantCulture).ToString("N2", CultureInfo.InvariantCulture);
        }
        //"1,7,21" gives "1st, 7th, 21st".
        public static string ConvertSchemeDatesToText(string strSchemeDates)
        {
            // A blank or whitespace-only list gives an empty string rather than failing in
            // int.Parse.
            if (strSchemeDates.Trim().Length == 0)
            {
                return string.Empty;
            }
            string[] strDays = strSchemeDates.Split(',');
            for (int count = 0; count < strDays.Length; count++)
            {
                // Each piece is trimmed, so "1, 7" parses. A piece that is not an integer throws
                // FormatException.
                int iDay = int.Parse(strDays[count].Trim(), CultureInfo.InvariantCulture);
                string strSuffix = "th";
                // Days 11 to 13 keep "th": 12 % 100 is 12, which is inside the range. For 22, 22 %
                // 100 is 22, so the switch runs, and 22 % 10 is 2, which gives "nd".
                if (iDay % 100 < 11 || iDay % 100 > 13)
                {
                    switch (iDay % 10)
                    {
                        case 1: strSuffix = "st"; break;
                        case 2: strSuffix = "nd"; break;
                        case 3: strSuffix = "rd"; break;
                    }
                }
                // Each piece is replaced in place, and the pieces are then joined with ", ".
                strDays[count] = iDay + strSuffix;
            }
            return string.Join(", ", strDays);
        }

        #endregion
    }
}
