using System.Linq;
using Autodesk.Internal.Windows;
using Xunit;

namespace AlneRa.Tests
{
    public class OrderedDictionaryTests
    {
        [Fact]
        public void LookupSetAndRemoveKeepOrderAndFirstMatch()
        {
            var d = new OrderedDictionary<string, string>();
            d.Add("a", "1");
            d.Add("b", "2");
            d.Add("a", "3");

            // Lookups see the first entry of a key; a missing key gives the default.
            Assert.Equal("1", d["a"]);
            Assert.Null(d["x"]);
            Assert.Equal(1, d.IndexOf("b"));
            Assert.Equal(-1, d.IndexOf("x"));
            Assert.True(d.ContainsKey("b"));
            Assert.Equal("3", d.LastValue());

            // The setter replaces the first match in place, never inserts, and ignores null.
            d["a"] = "9";
            d["x"] = "7";
            d["b"] = null;
            Assert.Equal(new[] { "a", "b", "a" }, d.Keys.ToArray());
            Assert.Equal(new[] { "9", "2", "3" }, d.Values.ToArray());

            // Remove drops every entry of the key.
            d.Remove("a");
            Assert.Equal(new[] { "b" }, d.Keys.ToArray());
            d.Remove("b");
            Assert.Null(d.FirstValue());
        }
    }
}
