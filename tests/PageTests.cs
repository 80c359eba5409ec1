/*
 * Drives the example page in the headless Chromium that SiteFixture shares, and checks the grid's
 * rendered state after binding from the query string, after radio clicks, and after Continue and
 * Modify. The helpers look up rows, radios and text boxes again on every call, so after a postback
 * they never hold elements from the old page. ChooseQuarterlyAndContinue leaves the grid locked on
 * row 2, and the Continue and Modify tests start from there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.UI;
using Xunit;

/// <summary>
/// The control's public calls, through the example page in Chromium.
/// </summary>
public class PageTests : IClassFixture<SiteFixture>
{
    readonly SiteFixture site;

    public PageTests(SiteFixture site)
    {
        this.site = site;
    }

    //The grid's table rows: 0 is the header, 1 to 3 the frequencies M, Q and W.
    IList<IWebElement> Rows()
    {
        // The id is matched by its ending because ASP.NET puts the naming container's prefix in
        // front of the control's client id.
        return site.Driver.FindElements(By.CssSelector("table[id$='gvSysDetails'] tr"));
    }

    IWebElement Radio(int iRow)
    {
        return Rows()[iRow].FindElement(By.CssSelector("input[type='radio']"));
    }

    //The row's installments, amount and start date boxes.
    IList<IWebElement> Inputs(int iRow)
    {
        return Rows()[iRow].FindElements(By.CssSelector("input[type='text']"));
    }

    //Only iRow is checked with its inputs enabled, and iRow's inputs hold strValues.
    void AssertSelected(int iRow, params string[] strValues)
    {
        for (int count = 1; count <= 3; count++)
        {
            // For rows 1 to 3, the checked state and the enabled state of every box must match,
            // both being true only for iRow.
            Assert.Equal(count == iRow, Radio(count).Selected);
            Assert.All(Inputs(count), input => Assert.Equal(count == iRow, input.Enabled));
        }
        // The value attribute holds the text in each box, in the order installments, amount, date.
        Assert.Equal(strValues, Inputs(iRow).Select(input => input.GetAttribute("value")));
    }

    void ChooseQuarterlyAndContinue()
    {
        site.Driver.Navigate().GoToUrl(site.strBaseUrl);
        Radio(2).Click();
        // The installments and amount are typed with spaces around them; the Continue test expects
        // the label to show them without the spaces.
        string[] strTyped = { " 9 ", " 2500 ", "05-02-2027" };
        for (int count = 0; count < 3; count++)
        {
            Inputs(2)[count].SendKeys(strTyped[count]);
        }
        ClickAndWaitForRadios("Continue", "disabled");
    }

    //Clicks the button and waits for the page that it posts back to, which has a radio in that state.
    void ClickAndWaitForRadios(string strButton, string strRadioState)
    {
        By byButton = By.CssSelector("input[value='" + strButton + "']");
        IWebElement btnClicked = site.Driver.FindElement(byButton);
        btnClicked.Click();
        WebDriverWait wait = new WebDriverWait(site.Driver, TimeSpan.FromSeconds(30));
        wait.IgnoreExceptionTypes(typeof(StaleElementReferenceException));
        // Waits until the button lookup returns a different element from the one clicked, which
        // shows the old page has been replaced. Stale references are ignored while it is going.
        wait.Until(driver => !driver.FindElement(byButton).Equals(btnClicked));
        // Then waits for a radio in the requested state, ":disabled" after Continue or ":enabled"
        // after Modify.
        wait.Until(driver => driver.FindElements(By.CssSelector("input[type='radio']:" + strRadioState)).Count > 0);
    }

    [Fact]
    public void SwpBindChecksAndFillsTheGivenFrequency()
    {
        site.Driver.Navigate().GoToUrl(site.strBaseUrl + "?mode=6&type=SWP&freq=Q&inst=8&amt=2000&date=10-01-2027");

        Assert.Equal(new[] { "No. of Withdrawals", "Amount per Withdrawal" },
            Rows()[0].FindElements(By.TagName("th")).Skip(2).Take(2).Select(cell => cell.Text));
        // Row 2 is the quarterly row; its minimum labels use the Withdrawal noun.
        Assert.Contains("Min. Withdrawals: 4", Rows()[2].Text);
        Assert.Contains("Min. Withdrawal Amount: 1,500.00", Rows()[2].Text);
        Assert.Contains("Quarterly", Rows()[2].Text);
        AssertSelected(2, "8", "2000", "10-01-2027");
    }

    [Fact]
    public void StpBindChecksTheFirstRow()
    {
        site.Driver.Navigate().GoToUrl(site.strBaseUrl + "?mode=4&type=STP&freq=Q");

        Assert.Contains("Amount per Transfer", Rows()[0].Text);
        // Although freq=Q is given, the STP bind is expected to check row 1 and leave its boxes
        // empty.
        AssertSelected(1, "", "", "");
    }

    [Fact]
    public void ClickOnARadioMovesTheSelection()
    {
        site.Driver.Navigate().GoToUrl(site.strBaseUrl);
        AssertSelected(1, "", "", "");

        Radio(3).Click();

        AssertSelected(3, "", "", "");
    }

    [Fact]
    public void ContinueReadsTheChosenRowAndLocksTheGrid()
    {
        ChooseQuarterlyAndContinue();

        Assert.Equal("Frequency: Q; Installments: 9; Amount: 2500; Start date: 05-02-2027",
            site.Driver.FindElement(By.CssSelector("span[id$='lblSelected']")).Text);
        Assert.All(site.Driver.FindElements(By.CssSelector("table[id$='gvSysDetails'] input:not([type='hidden'])")),
            input => Assert.False(input.Enabled));
        // The hidden date field holds today's date in dd-MM-yyyy after the Continue postback.
        Assert.Equal(DateTime.Now.ToString("dd-MM-yyyy"),
            site.Driver.FindElement(By.CssSelector("input[id$='hidCurrentDate']")).GetAttribute("value"));
    }

    [Fact]
    public void ModifyUnlocksTheGridWithTheChosenRow()
    {
        ChooseQuarterlyAndContinue();

        ClickAndWaitForRadios("Modify", "enabled");

        AssertSelected(2, "9", "2500", "05-02-2027");
        // After Modify every radio can be clicked again, not only the radio of the chosen row.
        Assert.All(Enumerable.Range(1, 3), iRow => Assert.True(Radio(iRow).Enabled));

        //A later row checked before Modify is unchecked again.
        Radio(3).Click();
        // The second Modify still restores row 2, because the values it uses come from ViewState
        // set at Continue.
        ClickAndWaitForRadios("Modify", "enabled");

        AssertSelected(2, "9", "2500", "05-02-2027");
    }
}
