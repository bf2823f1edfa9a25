/*
 * Integration tests post form-encoded grid fields to the site's Home/_Select action and match the
 * JSON text with regular expressions; they also check the home page and the error page returned
 * for a GET. Each test blocks on a call through one shared client.
 */
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace CustomBindingAggregates.Tests
{
    // Talks to the site that `./run test` has started.
    public class SiteTests
    {
        private static readonly HttpClient Client = new HttpClient();
        private const string Site = "http://127.0.0.1:8080/";

        private static string Select(string form)
        {
            var content = new StringContent(form, Encoding.UTF8, "application/x-www-form-urlencoded");
            // EnsureSuccessStatusCode throws on a non-success status, so a failed select fails the
            // test before any assertion runs.
            return Client.PostAsync(Site + "Home/_Select", content).Result.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void SelectAnswersProductsTotalAndSum()
        {
            var json = Select("aggregates=UnitPrice-sum");
            // Builds "ID Name" pairs, such as "1 Name1", in response order.
            var names = Regex.Matches(json, @"""ID"":(\d+),""Name"":""(\w+)""").Select(m => m.Groups[1] + " " + m.Groups[2]);
            Assert.Equal(Enumerable.Range(1, 20).Select(i => i + " Name" + i), names);
            Assert.EndsWith(@"],""Total"":20,""Aggregates"":{""UnitPrice"":{""Sum"":21}}}", json);
        }

        [Fact]
        public void SelectGroupsByPriceWithoutAskedAggregates()
        {
            var json = Select("groupBy=UnitPrice-asc");
            var groups = Regex.Matches(json, @"""Key"":(\d+).*?""ItemCount"":(\d+),""Aggregates"":{""UnitPrice"":{""Sum"":(\d+)}}");
            // Each entry reads key, item count, sum; for example, key 2 with 7 items sums to 14.
            Assert.Equal(new[] { "1 7 7", "2 7 14", "0 6 0" }, groups.Select(m => m.Groups[1] + " " + m.Groups[2] + " " + m.Groups[3]));
            // No aggregates field is posted, so the top-level Aggregates object stays empty even
            // though each group has a sum.
            Assert.EndsWith(@"],""Total"":20,""Aggregates"":{}}", json);
        }

        [Fact]
        public void HomePageHoldsTheTableAndSelectUrl()
        {
            var page = Client.GetStringAsync(Site).Result;
            Assert.Contains("<th>UnitPrice</th>", page);
            Assert.Contains(@"fetch(""/Home/_Select""", page);
        }

        [Fact]
        public void GetOfSelectRendersTheErrorView()
        {
            // Calls GetAsync directly, because Select would throw on the 500 before its body could
            // be read.
            var response = Client.GetAsync(Site + "Home/_Select").Result;
            Assert.Equal(500, (int)response.StatusCode);
            Assert.Contains("An error occurred", response.Content.ReadAsStringAsync().Result);
        }
    }
}
