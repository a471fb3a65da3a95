/*
 * Checks the new-order path of the transfer-in page from end to end. A test picks an AMC with Go,
 * fills up to five rows and submits, then reads the form number, the refusal messages or the
 * cleared rows from the returned HTML. PlaceOrder builds on Go and is shared with
 * ExistingOrderTests, which need the form number of a saved order. Saved orders stay in the
 * database, so each test uses its own folio text, and one test's orders cannot trip another's
 * already-placed check.
 */
using Xunit;

namespace TransferIn.Tests;

/// <summary>A new order: Go, merge with an online folio, Submit with its queue notice, Clear.</summary>
public class NewOrderTests
{
    /// <summary>
    /// Click posts the whole form as it was last rendered, so a later Click keeps this AMC choice
    /// unless its values override it.
    /// </summary>
    static Browser Go(string clientId, string amc) => Browser.SignIn(clientId).Click("btnGo", new() { ["ddlAMC"] = amc });

    /// <summary>C1001 places a one-row order at HDFC and is shown its form number.</summary>
    public static string PlaceOrder(string folio)
    {
        var page = Go("C1001", "HDF").Click("btnSubmit", new() { ["ddlScheme1"] = "101", ["txtExistingFolio1"] = folio, ["txtExistingUnits1"] = "10" });
        Assert.Matches("^[0-9]+$", page.Text("lblFormNo"));
        return page.Text("lblFormNo");
    }

    [Fact]
    public void GoListsSchemesBrokerAndOnlineFolios()
    {
        var page = Go("C1001", "HDF");
        // Each scheme list starts with '--' and then follows the query's order by scheme name,
        // which puts 102 before 101.
        Assert.Equal(new[] { "--", "102", "101" }, page.Options("ddlScheme5"));
        Assert.Equal("Fortune Securities Ltd", page.Text("lblBroker"));
        Assert.Equal("HDFC Mutual Fund", page.Text("lblAMCName1"));
        Assert.Equal("C1001", page.Text("lblClientId"));
        // The online folio list is filled but disabled until a merge is chosen.
        Assert.Equal(new[] { "HD1001/01", "HD1001/02" }, page.Options("ddlOnlineFolio3"));
        Assert.False(page.Disabled("radMergewithOnline3_0"));
        Assert.True(page.Disabled("ddlOnlineFolio3"));

        // C1002 has no online folio at HDFC, so the merge radio itself is disabled.
        page = Go("C1002", "HDF");
        Assert.Empty(page.Options("ddlOnlineFolio1"));
        Assert.True(page.Disabled("radMergewithOnline1_0"));
    }

    [Fact]
    public void AmcWithNoTransferInSchemeShowsMF175()
    {
        var page = Go("C1001", "SBI");
        Assert.Equal(Browser.Msg("MF175"), page.Text("lblErrorMsg"));
        Assert.Contains("display:none", page.Tag("dvOrderDetails"));
    }

    [Fact]
    public void TwoRowOrderMergedWithAnOnlineFolioGetsAFormNumberAndOneNoticeARow()
    {
        // The count is taken first because the queue still holds notices from earlier tests.
        var notices = Browser.QueuedNotices();
        // The dollar sign makes Click post the radio as __EVENTTARGET, a postback that enables
        // ddlOnlineFolio1 without submitting.
        var page = Go("C1001", "HDF").Click("radMergewithOnline1$0", new() { ["radMergewithOnline1"] = "1" });
        Assert.False(page.Disabled("ddlOnlineFolio1"));
        page.Click("btnSubmit", new()
        {
            ["ddlScheme1"] = "101", ["txtExistingFolio1"] = "two01", ["txtExistingUnits1"] = "120.5", ["ddlOnlineFolio1"] = "HD1001/02",
            ["ddlScheme2"] = "102", ["txtExistingFolio2"] = "TWO02", ["txtExistingUnits2"] = "7",
        });
        Assert.Matches("^[0-9]+$", page.Text("lblFormNo"));
        Assert.Contains("display:block", page.Tag("divConfirmPrint"));
        // Two rows produce two notices in the queue that QueuedNotices reads.
        Assert.Equal(notices + 2, Browser.QueuedNotices());

        // The link reopens the order in VTIOE mode, and folio two01 comes back upper-cased as
        // TWO01.
        page.Click("lnkPrintOrder");
        Assert.Equal("VTIOE", page.Value("hdMode"));
        Assert.Equal("TWO01", page.Value("txtExistingFolio1"));
        Assert.Contains("checked=", page.Tag("radMergewithOnline1_0"));
        Assert.Equal("HD1001/02", page.Selected("ddlOnlineFolio1"));
        Assert.Equal("102", page.Selected("ddlScheme2"));
        Assert.Contains("checked=", page.Tag("radMergewithOnline2_1"));
    }

    [Fact]
    public void FolioThatIsAlreadyTheClientsOnlineFolioIsRefusedWithMF183AndNothingIsSaved()
    {
        // Row 2's hd1001/01 matches C1001's own online folio once upper-cased, so the whole order
        // is refused, row 1 included.
        var page = Go("C1001", "HDF").Click("btnSubmit", new()
        {
            ["ddlScheme1"] = "101", ["txtExistingFolio1"] = "OWN01", ["txtExistingUnits1"] = "5",
            ["ddlScheme2"] = "102", ["txtExistingFolio2"] = "hd1001/01", ["txtExistingUnits2"] = "5",
        });
        Assert.Equal("<br/><li>" + Browser.Msg("MF183"), page.Text("lblErrorMsg"));
        Assert.Equal("", page.Text("lblFormNo"));
        // Placing OWN01 afterwards succeeds. This shows the refused submit saved no rows, since a
        // saved row would make the folio count as already placed.
        PlaceOrder("OWN01");
    }

    [Fact]
    public void FolioAlreadyPlacedOrOfAnotherClientAndBadRowsAreRefused()
    {
        // The apostrophe exercises the placed-folio check, which ValidateFolioDetails runs on the
        // text after ReplaceApostrophe turns each ' into a backquote.
        PlaceOrder("PLACED'01");
        var page = Go("C1001", "HDF").Click("btnSubmit", new()
        {
            ["ddlScheme1"] = "101", ["txtExistingFolio1"] = "placed'01", ["txtExistingUnits1"] = "5",
            ["ddlScheme2"] = "102", ["txtExistingFolio2"] = "HD3003/01", ["txtExistingUnits2"] = "5",
        });
        // Both refusals appear on one page: MF184 for the placed folio and MF182 for HD3003/01.
        Assert.Contains(Browser.Msg("MF184"), page.Html);
        Assert.Contains(Browser.Msg("MF182"), page.Html);

        // A row with a scheme but no folio gives MF177, the same code that SaveTransferInRequest
        // uses for an empty folio.
        page.Click("btnSubmit", new() { ["ddlScheme1"] = "101", ["txtExistingFolio1"] = "", ["ddlScheme2"] = "--", ["txtExistingFolio2"] = "" });
        Assert.Equal(Browser.Msg("MF177"), page.Text("lblErrorMsg"));
        // Units of 0, and then the text ten, both give MF178: one fails the positive check and the
        // other fails decimal.TryParse.
        page.Click("btnSubmit", new() { ["ddlScheme1"] = "101", ["txtExistingFolio1"] = "BAD01", ["txtExistingUnits1"] = "0" });
        Assert.Equal(Browser.Msg("MF178"), page.Text("lblErrorMsg"));
        page.Click("btnSubmit", new() { ["ddlScheme1"] = "101", ["txtExistingFolio1"] = "BAD01", ["txtExistingUnits1"] = "ten" });
        Assert.Equal(Browser.Msg("MF178"), page.Text("lblErrorMsg"));
    }

    [Fact]
    public void OrderWithNoSchemeChosenIsRefused()
    {
        // With no scheme posted, ddlScheme1 stays at '--', and the test expects MF176, which
        // SaveTransferInRequest gives for an order with no rows.
        var page = Go("C1001", "HDF").Click("btnSubmit", new() { ["txtExistingFolio1"] = "NONE01", ["txtExistingUnits1"] = "5" });
        Assert.Equal(Browser.Msg("MF176"), page.Text("lblErrorMsg"));
    }

    [Fact]
    public void ClearEmptiesTheEnteredRows()
    {
        // Clear empties the scheme, folio and units, but the test expects the posted merge choice
        // for row 4 to stay checked.
        var page = Go("C1001", "HDF").Click("btnClear", new()
        {
            ["ddlScheme1"] = "101", ["txtExistingFolio1"] = "CLR01", ["txtExistingUnits1"] = "5", ["radMergewithOnline4"] = "1",
        });
        Assert.Equal("--", page.Selected("ddlScheme1"));
        Assert.Equal("", page.Value("txtExistingFolio1"));
        Assert.Equal("", page.Value("txtExistingUnits1"));
        Assert.Contains("checked=", page.Tag("radMergewithOnline4_1"));
    }
}
