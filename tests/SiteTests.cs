// Drives the site that start.sh serves as a browser does, and reads its rows from the database.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Npgsql;
using Xunit;

/// <summary>
/// Tests drive the registration pages over HTTP the way a browser would, keeping the last
/// response's HTML in page and its final path in url as shared state. Open loads a page, and Post
/// rebuilds the form from that HTML and sends it back. Post and Fields read page and url, so Open
/// must run first in each test. Register chains these calls through every tab to submit an account
/// and returns the alarm number the preview page shows. Query checks the rows written by reading
/// the database directly.
/// </summary>
public class SiteTests
{
    /// <summary>
    /// HttpClient's default handler keeps cookies and follows redirects, so the ASP.NET session
    /// lasts across calls and a redirect to the start page shows up in url.
    /// </summary>
    HttpClient http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/") };
    string page, url;

    void Load(HttpResponseMessage response)
    {
        page = response.Content.ReadAsStringAsync().Result;
        // After redirects, RequestUri is the last address fetched, so url names the page actually
        // shown.
        url = response.RequestMessage.RequestUri.AbsolutePath;
    }

    /// <summary>
    /// Gives the first matching attribute's decoded value, or "" when the tag lacks it, because a
    /// failed match's group value is empty.
    /// </summary>
    static string Attr(string tag, string name) => WebUtility.HtmlDecode(Regex.Match(tag, name + "=\"([^\"]*)\"").Groups[1].Value);

    Dictionary<string, string> Fields()
    {
        var fields = new Dictionary<string, string>();
        // Each input and select becomes one field; submit buttons are skipped so only the button
        // named in changes is posted. A select takes its selected option's value, or "" when none
        // is marked; an input takes its own value attribute.
        foreach (Match tag in Regex.Matches(page, "<input [^>]*>|<select .*?</select>", RegexOptions.Singleline))
            if (!tag.Value.Contains("submit"))
                fields[Attr(tag.Value, "name")] = Attr(Regex.Match(tag.Value, "<option selected[^>]*>|^<input[^>]*>").Value, "value");
        return fields;
    }

    // Posts the page back with the given names and values changed; a list's name alone is its auto-postback.
    void Post(params string[] changes)
    {
        var fields = Fields();
        for (int i = 0; i < changes.Length; i += 2)
            fields[changes[i]] = changes[i + 1];
        // Naming the list in __EVENTTARGET is how ASP.NET tells that a list's auto-postback caused
        // the post, so its change handler runs.
        if (changes[0].StartsWith("cb"))
            fields["__EVENTTARGET"] = changes[0];
        Load(http.PostAsync(url, new FormUrlEncodedContent(fields)).Result);
    }

    void Open(string path = "Default.aspx")
    {
        Load(http.GetAsync(path).Result);
        // The start page is only a link, so the test follows its first href into the form.
        if (path == "Default.aspx")
            Load(http.GetAsync(Attr(page, "href")).Result);
    }

    static string Query(string sql, string alarmNo = "")
    {
        using var command = new NpgsqlCommand(sql, new NpgsqlConnection("Host=127.0.0.1;Database=alarm;Username=alarm;Password=alarm"));
        command.Connection.Open();
        command.Parameters.AddWithValue("p", alarmNo);
        // ExecuteScalar gives null with no row; an aggregate over no rows gives DBNull, which
        // turns into "".
        return command.ExecuteScalar()?.ToString();
    }

    string Register()
    {
        Open();
        Post("cbLocation", "Residence");
        Post("cbSoldBy", "O'Neil Security - (102)");
        Post("txtLastName", "Smith", "txtFirstName", "Ann", "txtSuite", "4B", "txtRPLastName", "Jones", "txtRPSuite", "7", "txtC1LastName", "Brown", "btnNext", "");
        // After the btnNext above, two more reach the contacts tab, the only one with btnSubmit.
        Post("btnNext", "");
        Post("btnNext", "");
        Post("btnSubmit", "");
        Assert.Equal("/users/NewRegFormPreview.aspx", url);
        // \d* also matches nothing, so an empty label gives "".
        return Regex.Match(page, "lblAlarmNo\">(\\d*)<").Groups[1].Value;
    }

    [Fact]
    public void StartPageLeadsToFilledLists()
    {
        Open();
        // One match per company list, four in all, each starting with the N/A entry followed by
        // the companies in order.
        Assert.Equal(4, Regex.Matches(page, ">N/A None - \\(-1\\)<\\S*\\s*<option [^>]*>Acme Alarms - \\(101\\)<[\\s\\S]*?>O&#39;Neil Security - \\(102\\)<").Count);
        Assert.Matches(">Business<.*\n.*>Residence<", page);
        Assert.Contains("tabSite\" style=\"display:block", page);
    }

    [Fact]
    public void LocationShowsFeeAndFirstName()
    {
        Open();
        Post("cbLocation", "Residence");
        Assert.Contains(">$25.00<", page);
        Assert.Contains("txtFirstName", page);
        Post("cbLocation", "Business");
        Assert.Contains(">$50.00<", page);
        Assert.DoesNotContain("txtFirstName", page);
    }

    [Fact]
    public void CompanyShowsItsNumber()
    {
        Open();
        foreach (string company in new[] { "MonitoredBy", "SoldBy", "ServicedBy", "InstalledBy" })
        {
            Post("cb" + company, "O'Neil Security - (102)");
            Assert.Equal("102", Fields()["txt" + company]);
        }
        Post("cbSoldBy", "N/A None - (-1)");
        Assert.Equal("-1", Fields()["txtSoldBy"]);
    }

    [Fact]
    public void CopySiteFillsResponsibleParty()
    {
        Open();
        Post("cbLocation", "Residence");
        string[] site = { "LastName", "FirstName", "StrNum", "Street", "Suite", "City", "State", "Zip", "Email", "Phone1", "Phone2" };
        // Phone fields use the c1txt prefix; every value is its field name plus "!", so each
        // copied value can be traced to its source.
        Post(site.SelectMany(f => new[] { (f.StartsWith("Phone") ? "c1txt" : "txt") + f, f + "!" }).Append("btnCopySite").Append("").ToArray());
        foreach (string f in site)
            Assert.Equal(f + "!", Fields()["txtRP" + f]);
    }

    [Fact]
    public void NextAndPreviousWalkTheTabs()
    {
        Open();
        foreach (string tab in new[] { "tabCompanies", "tabRP", "tabContacts" })
        {
            Assert.DoesNotContain("btnSubmit", page);
            Post("btnNext", "");
            Assert.Contains(tab + "\" style=\"display:block", page);
        }
        Assert.Contains("btnSubmit", page);
        Assert.DoesNotContain("btnNext", page);
        Post("btnPrevious", "");
        Assert.Contains("tabRP\" style=\"display:block", page);
        Assert.DoesNotContain("btnSubmit", page);
    }

    [Theory]
    [InlineData("users/UpdateUser.aspx")]
    [InlineData("users/NewRegFormPreview.aspx")]
    public void NewSessionIsSentToStartPage(string path)
    {
        Open(path);
        Assert.Equal("/Default.aspx", url);
    }

    [Fact]
    public void SubmitWritesTheAccountAndShowsIt()
    {
        string alarmNo = Register();
        Assert.Contains(">Smith, Ann<", page);
        Assert.Equal("Smith Ann 4B Residence 102 " + DateTime.Today.ToString("M/d/yyyy"), Query("SELECT string_agg(concat_ws(' ', LastName, FirstName, Suite, LicenseType, SoldBy, Field24), ';') FROM LICENSE WHERE AlarmNo = @p", alarmNo));
        Assert.Equal("Responsible Party Jones 7;Contact Brown ", Query("SELECT string_agg(concat_ws(' ', RelationType, LastName, Suite), ';' ORDER BY RelationType DESC) FROM RELATED_NAME WHERE AlarmNo = @p", alarmNo));
        Assert.Equal("Added Account Online", Query("SELECT string_agg(Field19, ';') FROM ACTION WHERE AlarmNo = @p", alarmNo));
        // A second account gets the next number, showing the counter moved on by exactly one.
        Assert.Equal((int.Parse(alarmNo) + 1).ToString(), Register());
    }

    [Fact]
    public void SubmitWithoutCounterWritesNothing()
    {
        string rows = "SELECT (SELECT count(*) FROM LICENSE) + (SELECT count(*) FROM RELATED_NAME) + (SELECT count(*) FROM ACTION)", before = Query(rows);
        // With no row named as the page expects, the counter update matches nothing and the number
        // comes back "".
        Query("UPDATE ARAC_NUMBERS SET ARACName = 'away'");
        try
        {
            Assert.Equal("", Register());
            Assert.Equal(before, Query(rows));
        }
        finally
        {
            // Runs even when an assert fails, so later tests still find the counter.
            Query("UPDATE ARAC_NUMBERS SET ARACName = '<Default>'");
        }
    }
}
