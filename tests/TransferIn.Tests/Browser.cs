using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using static System.Net.WebUtility;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TransferIn.Tests;

/// <summary>A browser over the running site: it posts the page's own form back, as a browser does.</summary>
public class Browser
{
    public const string Page = "/MF/frmTransferInOrder.aspx";
    /// <summary>
    /// Each Browser has its own cookies, so each one keeps its own session.
    /// </summary>
    readonly HttpClient client = new(new HttpClientHandler { CookieContainer = new CookieContainer() })
    {
        BaseAddress = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8086")
    };
    public string Html { get; private set; } = "";

    public static Browser SignIn(string clientId, string returnUrl = Page)
    {
        var browser = new Browser();
        // HttpClient follows the sign-in redirect with the cookie, so Html is then the ReturnUrl
        // page.
        browser.Send("/SignIn.axd?ReturnUrl=" + Uri.EscapeDataString(returnUrl), new() { ["ClientId"] = clientId });
        return browser;
    }

    public Browser Get(string url) => Send(url, null);

    /// <summary>Posts the form with the named button (or a postback event target), after the given values are entered.</summary>
    public Browser Click(string button, Dictionary<string, string>? values = null)
    {
        var form = Fields();
        foreach (var value in values ?? new()) form[value.Key] = value.Value;
        // A name containing '$' is raised as a postback event, as __doPostBack does (for example
        // radMergewithOnline1$0). A button is posted by its name with an empty value, which is how
        // ASP.NET tells which button was clicked.
        if (button.Contains('$')) form["__EVENTTARGET"] = button; else form[button] = "";
        // This posts to Page without the query string of the last request.
        return Send(Page, form);
    }

    Browser Send(string url, Dictionary<string, string>? form)
    {
        var response = form == null ? client.GetAsync(url).Result : client.PostAsync(url, new FormUrlEncodedContent(form)).Result;
        Html = response.Content.ReadAsStringAsync().Result;
        return this;
    }

    /// <summary>What the browser would post: enabled fields, checked radios and the selected option of each list.</summary>
    Dictionary<string, string> Fields()
    {
        var form = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html, "<input ([^>]*)>"))
        {
            var tag = input.Groups[1].Value;
            string type = Attr(tag, "type"), name = Attr(tag, "name");
            if (tag.Contains("disabled=") || name == "") continue;
            // Checkboxes and unchecked radios are not posted.
            if (type is "hidden" or "text" || (type == "radio" && tag.Contains("checked="))) form[name] = HtmlDecode(Attr(tag, "value"));
        }
        foreach (Match select in Regex.Matches(Html, "<select ([^>]*)>(.*?)</select>", RegexOptions.Singleline))
        {
            if (select.Groups[1].Value.Contains("disabled=")) continue;
            var selected = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            // When no option is selected, the first option is posted, as a browser does. An empty
            // list posts nothing.
            if (!selected.Success) selected = Regex.Match(select.Groups[2].Value, "<option value=\"([^\"]*)\"");
            if (selected.Success) form[Attr(select.Groups[1].Value, "name")] = HtmlDecode(selected.Groups[1].Value);
        }
        return form;
    }

    static string Attr(string tag, string name) => Regex.Match(tag, "\\b" + name + "=\"([^\"]*)\"").Groups[1].Value;

    /// <summary>The opening tag of the element with this id, or "" when the page does not render it.</summary>
    public string Tag(string id) => Regex.Match(Html, "<[^>]*\\bid=\"" + id + "\"[^>]*>").Value;
    public bool Disabled(string id) => Tag(id).Contains("disabled=");
    public string Text(string id) => Regex.Match(Html, "id=\"" + id + "\"[^>]*>(.*?)</span>").Groups[1].Value;
    public string Value(string id) => HtmlDecode(Attr(Tag(id), "value"));
    public string Selected(string id) => Options(id, "option selected=\"selected\" ").FirstOrDefault() ?? "";
    public List<string> Options(string id, string option = "option (?:selected=\"selected\" )?") =>
        Regex.Matches(Regex.Match(Html, "id=\"" + id + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline).Groups[1].Value, "<" + option + "value=\"([^\"]*)\"")
            .Select(m => HtmlDecode(m.Groups[1].Value)).ToList();

    /// <summary>The text of a message code, from the site's own message file.</summary>
    public static string Msg(string code) =>
        File.ReadLines(Path.Combine(AppContext.BaseDirectory, "../../../../../src/Web/App_Data/MsgCodes.txt")).First(l => l.StartsWith(code + "="))[(code.Length + 1)..];

    /// <summary>The notices waiting in the AMC's queue.</summary>
    public static int QueuedNotices()
    {
        var list = Process.Start(new ProcessStartInfo("rabbitmqctl", "-q list_queues name messages") { RedirectStandardOutput = true })!;
        // Output is read before WaitForExit so that a full pipe cannot stall the process. A queue
        // that is not listed counts as 0.
        var line = list.StandardOutput.ReadToEnd().Split('\n').FirstOrDefault(l => l.StartsWith("private$\\mfebuzzinbound\t"));
        list.WaitForExit();
        return line == null ? 0 : int.Parse(line.Split('\t')[1]);
    }
}
