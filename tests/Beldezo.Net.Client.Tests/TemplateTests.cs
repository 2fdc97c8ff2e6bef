/*
 * Covers creating, listing, paging, filtering and mutating templates, with one in-process service
 * shared by the whole class, so every fact sees the others' templates. The names "Sword", the
 * shields and helmet, and "Bow" are chosen so that each fact's filter matches only its own
 * templates. Props are checked both untyped, as JsonElement, and through CountProps.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Beldezo.Net.Client.Protocol.DTO;
using Beldezo.Net.Client.Protocol.RequestAndResponse.Template;
using Xunit;

namespace Beldezo.Net.Client.Tests
{
    public class TemplateTests : IClassFixture<ServiceFixture>
    {
        private readonly ServiceFixture _service;

        public TemplateTests(ServiceFixture service)
        {
            _service = service;
        }

        /// <summary>
        /// The caller's own props type for TemplateGetListTyped.
        /// </summary>
        public class CountProps : BaseProps<Dictionary<string, int>, Dictionary<string, int>>
        {
            /// <summary>
            /// Reading both halves as string-to-int dictionaries lets the tests index props by key,
            /// such as Immutable["power"], without a class for each template.
            /// </summary>
            public CountProps(Dictionary<string, int> immutable, Dictionary<string, int> mutable) : base(immutable, mutable)
            {
            }
        }

        [Fact]
        public async Task CreatedTemplateIsListedWithItsProps()
        {
            var client = _service.NewClient();
            var created = await client.TemplateCreate(new TemplateCreateRequest("Sword", "100", "FT", new Props(new { power = 5 }, new { level = 1 })));

            var template = Assert.Single(await client.TemplateGetList(new TemplateGetRequest(0, 10, "Sword")));
            Assert.Equal(created.TemplateId, template.Id);
            // Untyped props come back as JsonElement, so values are read by property name.
            Assert.Equal(5, ((JsonElement)template.Props.Immutable).GetProperty("power").GetInt32());
            Assert.Equal(1, ((JsonElement)template.Props.Mutable).GetProperty("level").GetInt32());

            var typed = Assert.Single(await client.TemplateGetListTyped<CountProps>(new TemplateGetRequest(0, 10, "Sword")));
            Assert.Equal(5, typed.Props.Immutable["power"]);
            Assert.Equal(1, typed.Props.Mutable["level"]);
        }

        [Fact]
        public async Task StartLimitAndFilterNarrowTheList()
        {
            var client = _service.NewClient();
            foreach (var name in new[] { "Red Shield", "Blue Shield", "Red Helmet" })
                await client.TemplateCreate(new TemplateCreateRequest(name, "10", "NFT", new Props(new { }, new { })));

            // The service matches the filter as a case-insensitive substring, so "red s" matches
            // "Red Shield" but not "Red Helmet".
            var filtered = await client.TemplateGetList(new TemplateGetRequest(0, 10, "red s"));
            // Start 1 and limit 1, over the two shields in creation order, skip "Red Shield" and
            // return only "Blue Shield".
            var page = await client.TemplateGetList(new TemplateGetRequest(1, 1, "Shield"));

            Assert.Equal(new[] { "Red Shield" }, filtered.Select(t => t.Name));
            Assert.Equal(new[] { "Blue Shield" }, page.Select(t => t.Name));
        }

        [Fact]
        public async Task MutateChangesMutablePropsAndKeepsImmutableOnes()
        {
            var client = _service.NewClient();
            var created = await client.TemplateCreate(new TemplateCreateRequest("Bow", "5", "NFT", new Props(new { range = 30 }, new { level = 1 })));

            // Both halves are sent with new values, but only the mutable half is expected to
            // change: range stays 30 while level becomes 2.
            await client.TemplateMutate(new TemplateMutateRequest(created.TemplateId, new Props(new { range = 99 }, new { level = 2 })));

            var template = Assert.Single(await client.TemplateGetListTyped<CountProps>(new TemplateGetRequest(0, 10, "Bow")));
            Assert.Equal(30, template.Props.Immutable["range"]);
            Assert.Equal(2, template.Props.Mutable["level"]);
        }
    }
}
