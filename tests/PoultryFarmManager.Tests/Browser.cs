using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

// The tests share one database: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PoultryFarmManager.Tests
{
    // Drives the running site as a browser does: GETs a page, then posts its form back with the fields a
    // browser would send (hidden fields, enabled text boxes, selected options), keeping cookies.
    public class Browser
    {
        private const string Site = "http://127.0.0.1:8080";
        /// <summary>
        /// The cookie container keeps the session between requests, so one Browser is one session
        /// and a new Browser starts a fresh one.
        /// </summary>
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
        private string url;

        public string Html { get; private set; }

        public string Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, Site + path));
        }

        // Posts the form with the clicked button (a control's ID, or the full name of a grid row's button).
        public string Click(string button, params (string Id, string Value)[] values)
        {
            Dictionary<string, string> fields = Fields(values);
            // A submit button is sent only when clicked. Its name, with an empty value, tells the
            // page which button posted; Fields never includes submit inputs.
            fields[NameOf(button)] = "";
            return Send(new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(fields) });
        }

        // Picks a value in an AutoPostBack dropdown.
        public string Change(string id, string value)
        {
            Dictionary<string, string> fields = Fields((id, value));
            // The control that raised the postback is named in __EVENTTARGET, as the AutoPostBack
            // script sets it, and no button is sent.
            fields["__EVENTTARGET"] = NameOf(id);
            return Send(new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(fields) });
        }

        // The name of the button in the grid row that holds the text.
        public string ButtonInRow(string text)
        {
            // The match is non-greedy so each match is one row. The first row whose markup holds
            // the text wins, and it throws if no row does.
            Match row = Regex.Matches(Html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline).Cast<Match>().First(tr => tr.Value.Contains(text));
            return Attributes(Regex.Match(row.Value, "<input [^>]*type=\"submit\"[^>]*>").Value)["name"];
        }

        // The value of a text box or hidden field, found by its ID.
        public string Value(string id)
        {
            return Fields()[NameOf(id)];
        }

        private string Send(HttpRequestMessage request)
        {
            HttpResponseMessage response = client.SendAsync(request).Result;
            // After a redirect this is the final page, so the next post goes to the page now
            // shown.
            url = response.RequestMessage.RequestUri.ToString();
            Html = response.Content.ReadAsStringAsync().Result;
            // Any non-success status fails the test with the page as the message.
            Assert.True(response.IsSuccessStatusCode, Html);
            return Html;
        }

        private Dictionary<string, string> Fields(params (string Id, string Value)[] values)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, "<input [^>]*>"))
            {
                Dictionary<string, string> attributes = Attributes(input.Value);
                // Only hidden and text inputs are sent, as a browser would send them; a disabled
                // one is left out.
                if (attributes.ContainsKey("name") && !attributes.ContainsKey("disabled") && (attributes["type"] == "hidden" || attributes["type"] == "text"))
                    fields[attributes["name"]] = attributes.ContainsKey("value") ? attributes["value"] : "";
            }
            foreach (Match select in Regex.Matches(Html, "(<select [^>]*>)(.*?)</select>", RegexOptions.Singleline))
            {
                Dictionary<string, string> attributes = Attributes(select.Groups[1].Value);
                List<Dictionary<string, string>> options = Regex.Matches(select.Groups[2].Value, "<option [^>]*>").Cast<Match>().Select(option => Attributes(option.Value)).ToList();
                // With no selected option a dropdown sends its first, as a browser does; a select
                // with no options is not sent.
                if (!attributes.ContainsKey("disabled") && options.Count > 0)
                    fields[attributes["name"]] = (options.FirstOrDefault(option => option.ContainsKey("selected")) ?? options[0])["value"];
            }
            // Values given by the caller come last and override what the page holds.
            foreach ((string id, string value) in values)
                fields[NameOf(id)] = value;
            return fields;
        }

        private string NameOf(string id)
        {
            // A name holding "$" is taken as a full name, as ButtonInRow returns it.
            if (id.Contains("$"))
                return id;
            // The first name equal to the ID or ending in "$" plus the ID, since ASP.NET prefixes
            // the names of controls inside containers. It throws if none matches.
            return Regex.Matches(Html, "name=\"([^\"]*)\"").Cast<Match>().Select(name => WebUtility.HtmlDecode(name.Groups[1].Value))
                .First(name => name == id || name.EndsWith("$" + id));
        }

        private static Dictionary<string, string> Attributes(string tag)
        {
            // Only double-quoted attributes are read, and their values are HTML-decoded.
            return Regex.Matches(tag, "([\\w-]+)=\"([^\"]*)\"").Cast<Match>()
                .ToDictionary(attribute => attribute.Groups[1].Value, attribute => WebUtility.HtmlDecode(attribute.Groups[2].Value));
        }
    }
}
