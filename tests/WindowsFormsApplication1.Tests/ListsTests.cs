/*
 * Checks both list types on their own, without any form: order and indexing after add and delete,
 * and the order and content of the events each list raises.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

// Windows Forms under Mono and the working directory that read_ini depends on are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsFormsApplication1.Tests
{
    public class ListsTests
    {
        [Fact]
        public void FCatEntryListKeepsItsEntriesAndRaisesItsEvents()
        {
            var list = new FCatEntryList();
            var seen = new List<string>();
            // The entry must already be the last element when FCatEntryAdded fires, so handlers
            // can see it in the list.
            list.FCatEntryAdded += (s, e) => seen.Add("added " + list.Count + " " + (list[list.Count - 1] == e.FCatEntry));
            list.FCatEntryRemoved += (s, e) => seen.Add("removed " + e.FCatEntry.Alias);
            list.AliasChanged += (s, e) => seen.Add("alias " + e.OldValue + ">" + e.NewValue);
            list.PathChanged += (s, e) => seen.Add("path " + e.OldValue + ">" + e.NewValue);

            FCatEntry first = list.AddNew();
            FCatEntry second = list.AddNew();
            first.Alias = "a";
            second.Alias = "b";
            // OldValue is whatever the caller passes, not a value the list remembers. NewValue
            // matches the entry's current alias "b".
            list.OnAliasChanged(second, "old");
            second.Path = "/b.xml";
            // A null old value concatenates as empty, giving "path >/b.xml".
            list.OnPathChanged(second, null);
            list.Delete(first);

            // The bare property assignments above left no trace here, so only the explicit calls
            // raise change events.
            Assert.Equal(new[] { "added 1 True", "added 2 True", "alias old>b", "path >/b.xml", "removed a" }, seen);
            Assert.Equal(1, list.Count);
            Assert.Same(second, list[0]);
            Assert.Equal(new[] { second }, list.ToArray());
        }

        [Fact]
        public void DeviceMappingListKeepsItsMappingsAndRaisesItsEvents()
        {
            var list = new DeviceMappingList();
            var added = new List<DeviceMapping>();
            var removed = new List<DeviceMapping>();
            // The assertion inside the handler requires the mapping to be in the list already when
            // DeviceMappingAdded fires.
            list.DeviceMappingAdded += (s, e) => { Assert.Contains(e.DeviceMapping, list); added.Add(e.DeviceMapping); };
            list.DeviceMappingRemoved += (s, e) => removed.Add(e.DeviceMapping);

            DeviceMapping first = list.AddNew();
            DeviceMapping second = list.AddNew();
            list.Delete(first);

            Assert.Equal(new[] { first, second }, added);
            Assert.Equal(new[] { first }, removed);
            Assert.Equal(1, list.Count);
            Assert.Same(second, list[0]);
            Assert.Equal(new[] { second }, list.ToArray());
        }
    }
}
