/*
 * Requests /Home/fetchStates through an in-memory test host and checks the JSON items. Each item
 * is read as a dictionary keyed by camel-cased property names.
 */
using System.Net.Http.Json;
using Microsoft.AspNetCore.Mvc.Testing;

namespace GridTest.Tests
{
    public class FetchStatesTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> factory;

        public FetchStatesTests(WebApplicationFactory<Program> factory)
        {
            this.factory = factory;
        }

        [Fact]
        public async Task FetchStates_GivesItemsWithDisplayValueAndValue()
        {
            var items = await factory.CreateClient().GetFromJsonAsync<List<Dictionary<string, object>>>("/Home/fetchStates");

            Assert.All(items, item => Assert.NotEmpty(item["displayValue"].ToString()));
            // The values "1", "2" and "3" must each appear among the returned values; further
            // values would still pass.
            Assert.Subset(items.Select(item => item["value"].ToString()).ToHashSet(), new HashSet<string> { "1", "2", "3" });
        }
    }
}
