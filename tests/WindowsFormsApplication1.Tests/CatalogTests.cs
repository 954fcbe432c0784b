/*
 * Tests the catalog side of MainForm. Entries added through the internal AddFCatEntry overload
 * must show up by alias in each row's catalog boxes, and cancelling the file dialog must add
 * nothing. A row's choice must be stored in its mapping, and FCatEntry.Exists must follow the file
 * on disk.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static WindowsFormsApplication1.Tests.MainFormTests;

namespace WindowsFormsApplication1.Tests
{
    public class CatalogTests
    {
        [Fact]
        public void AddedCatalogsAreOfferedInTheirBoxInRowsMadeBeforeAndAfter()
        {
            using (var form = new MainForm())
            {
                form.Show();
                Button plus = Find<Button>(form, "btnAddDevice");
                // One row is made before the catalogs are added and one after, so the loop checks
                // that both kinds of row list them.
                plus.PerformClick();
                form.AddFCatEntry(form._fcatEntryListDevice, "/catalogs/Device.xml");
                form.AddFCatEntry(form._fcatEntryListINIC, "/catalogs/Inic.v2.xml");
                plus.PerformClick();

                Assert.Equal("/catalogs/Inic.v2.xml", form._fcatEntryListINIC.Single().Path);
                foreach (DeviceMappingControl row in Rows(form))
                {
                    Assert.Equal(new[] { "Device" }, Find<ComboBox>(row, "cbDeviceFCat").Items.Cast<string>());
                    // Only the last extension is dropped, so the alias keeps its ".v2".
                    Assert.Equal(new[] { "Inic.v2" }, Find<ComboBox>(row, "cbINICFCat").Items.Cast<string>());
                }
            }
        }

        [Fact]
        public void CancellingTheFileDialogAddsNothing()
        {
            using (var form = new MainForm())
            {
                form.Show();
                // The timer closes the only dialog that opens, and ShowDialog then reports a
                // result other than OK, so the list stays empty.
                Assert.Single(ClosingDialogs(() => Find<Button>(form, "btnAddDeviceFCat").PerformClick()));
                Assert.Equal(0, form._fcatEntryListDevice.Count);
            }
        }

        [Fact]
        public void PickingACatalogSetsTheMappingThatANewRowSelects()
        {
            using (var form = new MainForm())
            {
                form.Show();
                form.AddFCatEntry(form._fcatEntryListDevice, "/catalogs/Device.xml");
                form.AddFCatEntry(form._fcatEntryListINIC, "/catalogs/Inic.xml");
                Find<Button>(form, "btnAddDevice").PerformClick();
                DeviceMappingControl row = Rows(form).Single();

                Find<ComboBox>(row, "cbDeviceFCat").SelectedIndex = 0;
                Find<ComboBox>(row, "cbINICFCat").SelectedIndex = 0;

                Assert.Equal("Device", row.DeviceMapping.DeviceFCat);
                Assert.Equal("Inic", row.DeviceMapping.INICFCat);
                // A fresh control built on the same mapping must preselect the stored aliases, so
                // selections are restored from the mapping and not from the old row.
                var again = new DeviceMappingControl(row.DeviceMapping, form._deviceMappingList, form._fcatEntryListDevice, form._fcatEntryListINIC);
                Assert.Equal("Device", Find<ComboBox>(again, "cbDeviceFCat").SelectedItem);
                Assert.Equal("Inic", Find<ComboBox>(again, "cbINICFCat").SelectedItem);
            }
        }

        [Fact]
        public void ExistsTellsWhetherTheCatalogFileIsThere()
        {
            // GetTempFileName creates an empty file, so the first check sees an existing path. An
            // empty path counts as missing.
            string file = Path.GetTempFileName();
            Assert.True(new FCatEntry { Path = file }.Exists());
            File.Delete(file);
            Assert.False(new FCatEntry { Path = file }.Exists());
            Assert.False(new FCatEntry { Path = "" }.Exists());
        }
    }
}
