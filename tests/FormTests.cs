/*
 * Checks Form1 without a device: the port list and defaults, the start address each chip sets, and
 * loading an H16 file. A good load shows the record at the start address; a wrong-length or absent
 * address raises an error box. Sample is shared with DeviceTests.
 */
using System.Linq;

namespace ft232comm.Tests
{
    public class FormTests
    {
        // A record before the start address E500, two from it on, and the end record.
        internal static readonly string[] Sample = new string[]
        {
            ":10E400000102030405060708090A0B0C0D0E0F1084",
            ":10E50000020C3A000102030405060708090A0B0C75",
            ":02E51000AA550A",
            ":00000001FF",
        };

        [Xunit.Fact]
        public void Start_ListsComPortsAndDefaults()
        {
            // COM3 and COM12 match the port pattern; COM9.log does not and must be left out.
            string[] entries = new string[] { "COM3", "COM12", "COM9.log" };
            foreach (string entry in entries)
            {
                System.IO.File.WriteAllText(entry, "");
            }
            try
            {
                using (FormDriver ui = new FormDriver())
                {
                    Xunit.Assert.EndsWith(" V1.2.2(220331)", ui.Form.Text);
                    // Directory order is not fixed, so the list is sorted: COM12 comes before COM3
                    // because '1' precedes '3'.
                    Xunit.Assert.Equal(new[] { "COM12", "COM3" }, ui.Find<System.Windows.Forms.ComboBox>("comboBox_port").Items.Cast<string>().OrderBy(p => p));
                    Xunit.Assert.Equal("115200", ui.Find<System.Windows.Forms.ComboBox>("comboBox_baudrate").Text);
                    Xunit.Assert.Equal("None", ui.Find<System.Windows.Forms.ComboBox>("comboBox_Parity").Text);
                    Xunit.Assert.Equal("One", ui.Find<System.Windows.Forms.ComboBox>("comboBox_StopBit").Text);
                    Xunit.Assert.Equal("MQ6801", ui.Find<System.Windows.Forms.ComboBox>("comboBox_chip").Text);
                    Xunit.Assert.Equal("E500", ui.Find<System.Windows.Forms.TextBox>("textBox_startAddress").Text);
                }
            }
            finally
            {
                foreach (string entry in entries)
                {
                    System.IO.File.Delete(entry);
                }
            }
        }

        [Xunit.Fact]
        public void Chip_SetsItsStartAddress()
        {
            using (FormDriver ui = new FormDriver())
            {
                System.Windows.Forms.ComboBox chip = ui.Find<System.Windows.Forms.ComboBox>("comboBox_chip");
                System.Windows.Forms.TextBox address = ui.Find<System.Windows.Forms.TextBox>("textBox_startAddress");
                // A known chip fills in its address and locks the box; any other choice resets it
                // to 0000 and unlocks it.
                chip.SelectedItem = "MQ6902";
                Xunit.Assert.Equal("8C00", address.Text);
                Xunit.Assert.False(address.Enabled);
                chip.SelectedItem = "other";
                Xunit.Assert.Equal("0000", address.Text);
                Xunit.Assert.True(address.Enabled);
            }
        }

        [Xunit.Fact]
        public void LoadH16_ShowsStartAddressRecord()
        {
            using (FormDriver ui = new FormDriver())
            {
                ui.FileToOpen = FormDriver.WriteH16(Sample);
                ui.Click("btnLoadh16");
                // A good load raises no message box.
                Xunit.Assert.Empty(ui.Dialogs);
                // The record shown is the one at E500 (count 0x10, address 0xE5 0x00, type 0x00),
                // not the earlier E400 record.
                Xunit.Assert.StartsWith("0x10 0xE5 0x00 0x00 0x02 0x0C 0x3A ", ui.Find<System.Windows.Forms.TextBox>("textBoxH16Line").Text);
            }
        }

        [Xunit.Fact]
        public void LoadH16_RejectsBadStartAddress()
        {
            using (FormDriver ui = new FormDriver())
            {
                ui.FileToOpen = FormDriver.WriteH16(Sample);
                // Only the other choice enables the address box.
                ui.Find<System.Windows.Forms.ComboBox>("comboBox_chip").SelectedItem = "other";
                System.Windows.Forms.TextBox address = ui.Find<System.Windows.Forms.TextBox>("textBox_startAddress");
                // Three characters fail the length check before any search.
                address.Text = "E50";
                ui.Click("btnLoadh16");
                Xunit.Assert.Equal("Error: Update address set error,\nNeed to fill in 4 bytes length.", ui.Dialogs.Single());
                // F000 has the right length but no Sample record starts there, and the line box
                // stays empty.
                address.Text = "F000";
                ui.Click("btnLoadh16");
                Xunit.Assert.Equal("Error: Can't find start address", ui.Dialogs.Last());
                Xunit.Assert.Equal("", ui.Find<System.Windows.Forms.TextBox>("textBoxH16Line").Text);
            }
        }
    }
}
