/*
 * Calls MFCommonMethods and ErrorLog directly in the test process, without the site. The XYZ row
 * pins the fallback to the SIP texts for an unknown type. The error-log theory raises a real
 * FormatException, so the entry that gets logged has a genuine type name and stack trace.
 */
using System;
using System.IO;
using FT.GenericBL;
using FT.MutualFundBL;
using Xunit;

/// <summary>
/// The rules under the grid, in-process: MFCommonMethods' texts and formats, and the error log.
/// </summary>
public class RuleTests
{
    [Theory]
    [InlineData("SIP", "No. of Installments", "Amount per Installment", "Min. Installments: ", "Min. Installment Amount: ")]
    [InlineData("SWP", "No. of Withdrawals", "Amount per Withdrawal", "Min. Withdrawals: ", "Min. Withdrawal Amount: ")]
    [InlineData("STP", "No. of Transfers", "Amount per Transfer", "Min. Transfers: ", "Min. Transfer Amount: ")]
    [InlineData("XYZ", "No. of Installments", "Amount per Installment", "Min. Installments: ", "Min. Installment Amount: ")]
    public void TextsFollowTheTransactionType(string strType, string strInstHeader, string strAmtHeader, string strInstLabel, string strAmtLabel)
    {
        Assert.Equal(strInstHeader, MFCommonMethods.GetNoOfInstHeaderText(strType));
        Assert.Equal(strAmtHeader, MFCommonMethods.GetAmtperInstHeaderText(strType));
        Assert.Equal(strInstLabel, MFCommonMethods.GetNoOfInstLabelText(strType));
        Assert.Equal(strAmtLabel, MFCommonMethods.GetAmtperInstLabelText(strType));
    }

    [Fact]
    public void FrequencyCodesBecomeNamesAndUnknownCodesStay()
    {
        // Each code is converted and the results are joined with spaces; the trailing X checks
        // that an unknown code passes through unchanged.
        Assert.Equal("Daily Weekly Fortnightly Monthly Quarterly Half Yearly Yearly X",
            string.Join(" ", Array.ConvertAll("D W F M Q H Y X".Split(' '), MFCommonMethods.GetFrequencyText)));
    }

    [Fact]
    public void NumbersAreFormattedAndANonNumberThrows()
    {
        Assert.Equal("6", MFCommonMethods.FormatNoOfInstallment("6.00"));
        Assert.Equal("1,500.00", MFCommonMethods.FormatAmountperInstallment("1500"));
        Assert.Throws<FormatException>(() => MFCommonMethods.FormatAmountperInstallment("abc"));
        Assert.Throws<FormatException>(() => MFCommonMethods.FormatNoOfInstallment("six"));
    }

    [Fact]
    public void SchemeDatesBecomeOrdinals()
    {
        // The list covers 1 to 4, the teens 11 to 13 and 21 to 23, so both sides of the teen rule
        // are checked.
        Assert.Equal("1st, 2nd, 3rd, 4th, 11th, 12th, 13th, 21st, 22nd, 23rd, 31st",
            MFCommonMethods.ConvertSchemeDatesToText("1,2,3,4,11,12,13,21,22,23,31"));
        Assert.Equal("", MFCommonMethods.ConvertSchemeDatesToText(""));
    }

    [Theory]
    [InlineData("Y", true)]
    [InlineData("N", false)]
    public void ErrorLogHoldsTheStackTraceOnlyWithY(string strStatus, bool bStackTrace)
    {
        // The path is built from the base directory in the same way ErrorLog builds it, so the
        // test reads the file that WriteLog appends to.
        string strLog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "ErrorLog.txt");
        if (File.Exists(strLog))
        {
            // The file is deleted first so that each theory row reads only its own entry, since
            // WriteLog appends.
            File.Delete(strLog);
        }
        try
        {
            MFCommonMethods.FormatAmountperInstallment("abc");
        }
        catch (Exception exp)
        {
            // The file and method names are only text written into the entry; no such method is
            // called here.
            ErrorLog.WriteLog("SystematicGridUC.ascx", "gvSysDetails_RowDataBound", strStatus, exp);
        }

        string strEntry = File.ReadAllText(strLog);
        Assert.Contains("SystematicGridUC.ascx | gvSysDetails_RowDataBound | System.FormatException", strEntry);
        // The stack trace names the throwing method, so that name appears in the entry only when
        // the trace was written.
        Assert.Equal(bStackTrace, strEntry.Contains("MFCommonMethods.FormatAmountperInstallment"));
    }
}
