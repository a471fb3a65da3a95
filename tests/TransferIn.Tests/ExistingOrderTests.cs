/*
 * Drives the transfer-in page over HTTP through Browser to check orders that are already saved and
 * the ways off the page. Each test signs in fresh, often places a real order through
 * NewOrderTests.PlaceOrder, then opens the page with Mode and FormNo in the query string and reads
 * the rendered HTML by element id. The assembly runs tests one at a time because they share the
 * database and the queue.
 */
using Xunit;

namespace TransferIn.Tests;

/// <summary>Existing orders and the way back: view by form number, print, market-watch entry, Back.</summary>
public class ExistingOrderTests
{
    [Fact]
    public void SavedOrderViewedByFormNumberShowsItsRowsDisabledWithPrint()
    {
        // PlaceOrder saves one row for C1001 with scheme 101 and 10 units, which the view reads
        // back as 10.000.
        var formNo = NewOrderTests.PlaceOrder("VIEW01");
        var page = Browser.SignIn("C1001").Get(Browser.Page + "?Mode=VTIB&FormNo=" + formNo);
        // An empty tag means the element is not rendered at all, unlike the fields below, which
        // are rendered but disabled.
        Assert.Equal("", page.Tag("ddlAMC"));
        Assert.Equal("C1001", page.Text("lblClientId"));
        Assert.Equal("HDFC Mutual Fund", page.Text("lblAMCName2"));
        Assert.Equal("101", page.Selected("ddlScheme1"));
        Assert.Equal("VIEW01", page.Value("txtExistingFolio1"));
        Assert.Equal("10.000", page.Value("txtExistingUnits1"));
        Assert.Contains("checked=", page.Tag("radMergewithOnline1_1"));
        foreach (var id in new[] { "ddlScheme1", "txtExistingFolio1", "txtExistingUnits1", "radMergewithOnline1_0", "ddlOnlineFolio1", "ddlScheme2" })
            Assert.True(page.Disabled(id), id);
        Assert.Equal("", page.Tag("btnSubmit"));
        Assert.Contains("window.print(); return false;", page.Tag("btnPrint"));
        Assert.False(page.Disabled("btnPrint"));
        // A different client id under VTIP still loads the row, so that sign-in must pass the
        // owner-or-administrator check in GetTransferInDetails.
        Assert.Equal("VIEW01", Browser.SignIn("A9001").Get(Browser.Page + "?Mode=VTIP&FormNo=" + formNo).Value("txtExistingFolio1"));
    }

    [Fact]
    public void UnknownFormNumberOrAnotherClientsOrderShowsItsMessageAndDisablesPrint()
    {
        // These cover each failure path of GetTransferInDetails: a number with no order, text that
        // int.TryParse rejects, and C1001's order opened by C1002.
        foreach (var formNo in new[] { "999999", "12a", NewOrderTests.PlaceOrder("OTHER01") })
        {
            var page = Browser.SignIn("C1002").Get(Browser.Page + "?Mode=VTIOE&FormNo=" + formNo);
            Assert.Equal(Browser.Msg("MF179"), page.Text("lblErrorMsg"));
            Assert.Equal("", page.Value("txtExistingFolio1"));
            Assert.True(page.Disabled("btnPrint"));
        }
    }

    [Fact]
    public void MarketWatchEntryPreselectsTheSchemeAndHidesTheAmcChoice()
    {
        // With AMCCode and SchemeCode in the return URL, sign-in lands straight on the entry form,
        // so no Go click is needed.
        var page = Browser.SignIn("C1001", Browser.Page + "?AMCCode=HDF&SchemeCode=102");
        Assert.Equal("", page.Tag("ddlAMC"));
        Assert.Equal("", page.Tag("btnGo"));
        Assert.Equal("102", page.Selected("ddlScheme1"));
        Assert.True(page.Disabled("ddlScheme1"));
        Assert.Equal("Fortune Securities Ltd", page.Text("lblBroker"));

        // Lower-case hd1001/02 still matches C1001's online folio, because ValidateFolioDetails
        // compares upper-cased text and returns -1.
        page.Click("btnSubmit", new() { ["txtExistingFolio1"] = "hd1001/02", ["txtExistingUnits1"] = "3" });
        Assert.Equal("<br/><li>" + Browser.Msg("MF183"), page.Text("lblErrorMsg"));
        page.Click("btnSubmit", new() { ["txtExistingFolio1"] = "MW01", ["txtExistingUnits1"] = "3" });
        Assert.Matches("^[0-9]+$", page.Text("lblFormNo"));
        page.Click("btnBack");
        Assert.Contains("<title>Market Watch</title>", page.Html);
    }

    [Fact]
    public void BackFromTheTransferInBookArrivesAtTheBookPage()
    {
        var formNo = NewOrderTests.PlaceOrder("BACK01");
        var page = Browser.SignIn("C1001").Get(Browser.Page + "?Mode=VTIB&FormNo=" + formNo).Click("btnBack");
        Assert.Contains("<title>Transfer In Book</title>", page.Html);
    }
}
