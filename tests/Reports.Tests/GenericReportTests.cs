/*
 * Each test signs in through SignIn.axd, which copies the query string into Session and redirects
 * to the report page. HttpClient's default handler follows that redirect and keeps the session
 * cookie, so later posts reach the same Session. Read keeps the fields of the last HTML, and every
 * post starts from them. Callback adds ASP.NET's __CALLBACKID and __CALLBACKPARAM, so the page or
 * CbpButtons answers as a client callback. Export presses the export button with CmbName=OCS, and
 * Orders pulls the order numbers out of the PDF text for comparison.
 */
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

// Talks HTTP to the site that run.sh started, signed in with the sample Session, posting the form as a browser does.
public class GenericReportTests
{
    /// <summary>
    /// Every pair becomes a Session value, and ReturnUrl makes the handler redirect to the page
    /// that Open reads; tests vary it by replacing whole pairs.
    /// </summary>
    const string SignIn = "SignIn.axd?userid=1&userbranchHierarchy=1,2&LastCompany=COM0000001&LastFinYear=2026-2027"
        + "&FinYearStart=2026-04-01&FinYearEnd=2027-03-31&ExchangeSegmentID=1&StartdateFundsPayindate=2026-12-08,2026-12-09"
        + "&userlastsegment=1&UserSegId=1&ReturnUrl=/GenericRoutines/Reporting/GenericReport.aspx";

    readonly HttpClient client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/") };
    /// <summary>
    /// The field names and values of the last page read; Post works on a copy, so its overrides
    /// last for one request only.
    /// </summary>
    readonly Dictionary<string, string> form = new Dictionary<string, string>();

    string Open(string signIn = SignIn) => Read(client.GetStringAsync(signIn).Result);

    // Keeps the page's form fields: text and hidden inputs, checked radios and boxes, chosen options.
    string Read(string html)
    {
        form.Clear();
        foreach (Match input in Regex.Matches(html, "<input [^>]*>"))
        {
            string type = Attr(input.Value, "type"), name = Attr(input.Value, "name");
            // Inputs without a name and submit buttons are dropped, and radios and checkboxes
            // count only when their tag holds "checked", as a browser posts them. Radios of one
            // group share a name, so the checked one's value is kept.
            if (name != null && type != "submit" && (type != "radio" && type != "checkbox" || input.Value.Contains("checked")))
                form[name] = Attr(input.Value, "value") ?? "";
        }
        foreach (Match select in Regex.Matches(html, "<select name=\"(\\w+)\".*?</select>", RegexOptions.Singleline))
        {
            var options = Regex.Matches(select.Value, "<option (selected=\"selected\" )?value=\"([^\"]*)\"");
            // A selected option wins, otherwise the first, as a browser posts a single select; a
            // select without options is left out of the form.
            var chosen = options.FirstOrDefault(o => o.Groups[1].Success) ?? options.FirstOrDefault();
            if (chosen != null) form[select.Groups[1].Value] = chosen.Groups[2].Value;
        }
        return html;
    }

    static string Attr(string tag, string name)
    {
        // Only double-quoted attributes preceded by a space are found, and the value is
        // HTML-decoded, so value="a&amp;b" gives "a&b".
        Match m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }

    HttpResponseMessage Post(string fields)
    {
        var data = new Dictionary<string, string>(form);
        // Each "name=value" pair adds or overrides a field; values must hold no '&' or '=', and
        // FormUrlEncodedContent encodes them.
        foreach (string field in fields.Split('&')) data[field.Split('=')[0]] = field.Split('=')[1];
        return client.PostAsync("GenericRoutines/Reporting/GenericReport.aspx", new FormUrlEncodedContent(data)).Result;
    }

    string PostPage(string fields) => Read(Post(fields).Content.ReadAsStringAsync().Result);

    /// <summary>
    /// Returns the raw callback answer text, and the tests check only how it ends.
    /// </summary>
    string Callback(string target, string argument, string fields = "CmbName=0") =>
        Post(fields + "&__CALLBACKID=" + target + "&__CALLBACKPARAM=" + argument).Content.ReadAsStringAsync().Result;

    // The slip's text, or null when the answer is no PDF.
    string Export(string fields)
    {
        HttpResponseMessage response = Post(fields + "&CmbName=OCS&btnReportExport=");
        if (response.Content.Headers.ContentType.MediaType != "application/pdf") return null;
        Assert.Matches("^attachment; filename=\"OrderConfirmationSlip_[0-9 ]+\\.pdf\"$", response.Content.Headers.ContentDisposition.ToString());
        // Latin-1 maps each byte to one char, so the PDF's text operators and order numbers can be
        // searched as a string.
        return Encoding.Latin1.GetString(response.Content.ReadAsByteArrayAsync().Result);
    }

    /// <summary>
    /// Order numbers are "O" plus four digits, kept in the order they appear; a slip naming O1001
    /// and then O1002 gives "O1001 O1002", and a null slip stays null.
    /// </summary>
    static string Orders(string slip) => slip == null ? null : string.Join(" ", Regex.Matches(slip, "O\\d{4}").Select(m => m.Value));

    [Fact]
    public void Opening_shows_the_segment_report_names_dates_and_segments()
    {
        string html = Open();
        Assert.Contains("<span id=\"litSegmentMain\">[NSE-CM]</span>", html);
        Assert.Matches("<option selected=\"selected\" value=\"0\">Select</option>\\s*<option value=\"OCS\">Order Confirmation Slip</option>\\s*</select>", html);
        Assert.Equal(("2026-12-01", "2026-12-08"), (form["DtFrom"], form["DtTo"]));
        Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), form["ToDate"]);
        Assert.Equal("1,2", form["HiddenField_Segment"]);
    }

    [Fact]
    public void A_financial_year_that_has_ended_gives_its_last_month()
    {
        // Only the segment and the year end change, and the expected range is the last month of
        // the ended year.
        Open(SignIn.Replace("ExchangeSegmentID=1", "ExchangeSegmentID=2").Replace("FinYearEnd=2027-03-31", "FinYearEnd=2025-03-31"));
        Assert.Equal(("2025-03-01", "2025-03-31"), (form["DtFrom"], form["DtTo"]));
    }

    [Theory]
    [InlineData("Clients~C1;Amit,C2;Bina", "|Clients~C1,C2")]
    [InlineData("Branch~1;Mumbai,2;Pune", "|Branch~1,2")]
    public void Picking_items_answers_their_ids(string argument, string answer)
    {
        Open();
        // The page itself (__Page) gets "kind~id;name,id;name", and the answer should end in the
        // kind and the ids alone, joined by commas.
        Assert.EndsWith(answer, Callback("__Page", argument));
    }

    [Fact]
    public void Choosing_Group_lists_each_group_type_once()
    {
        Open();
        // btnhide posts the page back with Group chosen, and the returned group-type list should
        // hold DEALER then FAMILY, each once.
        Assert.Matches(">Select GroupType</option>\\s*<option value=\"DEALER\">DEALER</option>\\s*<option value=\"FAMILY\">FAMILY</option>\\s*</select>",
            PostPage("ddlGroup=1&btnhide="));
    }

    [Theory]
    [InlineData("0", "|{\"cpClientMsg\":\"Report Name Not Selected!!!\",\"cpCommand\":null}")]
    [InlineData("OCS", "|{\"cpClientMsg\":null,\"cpCommand\":\"Generate\"}")]
    public void Generate_needs_a_report_name(string report, string answer)
    {
        Open();
        // CmbName=0 is the "Select" entry, so the callback sets only cpClientMsg, while a real
        // report name sets only cpCommand.
        Assert.EndsWith(answer, Callback("CbpButtons", "GenerateReport", "CmbName=" + report));
    }

    [Theory]
    [InlineData("Client=rdbClientSelected&HiddenField_Client=C1,C2&DtTo=2026-12-01", "O1001 O1002")]
    [InlineData("RblDatePeriod=D&ToDate=2026-12-02", "O1004 O1006 O1005")]
    [InlineData("ddlGroup=2&Branch=rdbranchSelected&HiddenField_BranchGroup=2&Group=rdddlgrouptypeSelected", "O1003 O1006 O1005")]
    [InlineData("ddlviewby=2&Broker=rdbbrokerSelected&HiddenField_Broker=B2", "O1002 O1005")]
    [InlineData("DtFrom=2026-11-01&DtTo=2026-11-30", null)]
    public void Export_lists_the_orders_of_the_choice(string fields, string orders)
    {
        Open();
        Assert.Equal(orders, Orders(Export(fields)));
    }

    [Fact]
    public void Export_by_group_type_with_all_groups_lists_that_types_clients()
    {
        Open();
        // Read keeps the page that this post returns, so the export below sends
        // ddlgrouptype=FAMILY together with the group-type list it filled.
        PostPage("ddlGroup=1&btnhide=");
        Assert.Equal("O1001 O1004 O1003 O1006", Orders(Export("ddlgrouptype=FAMILY")));
    }

    [Theory]
    [InlineData("1", "2", "(@Header: Sample Broking Ltd, Mumbai) ' (@Footer: Subject to Mumbai jurisdiction)")]
    [InlineData("x1", "", "(@Header: ) ' (@Footer: )")]
    public void Export_prints_the_chosen_header_and_footer(string header, string footer, string printed)
    {
        Open();
        // The PDF writes each line as "(text) '", so this finds the header and footer lines side
        // by side; "x1" and an empty footer are expected to print empty.
        Assert.Contains(printed, Export("txtHeader_hidden=" + header + "&txtFooter_hidden=" + footer));
    }
}
