/*
 * Drives Form1 against the bootloader program on the COM7 pseudo-terminal, each test through a
 * FormDriver built with a device. The tests cover connecting and disconnecting, a full flash
 * update, a refused record and leaving boot mode. They assert on the message boxes the driver
 * answered, on status strip texts and on the lines the device reported. Later results are awaited
 * with WaitFor, because dialogs and status changes only appear while it pumps events.
 */
namespace ft232comm.Tests
{
    public class DeviceTests
    {
        [Xunit.Fact]
        public void Connect_OpensPortUntilDisconnect()
        {
            using (FormDriver ui = new FormDriver(true))
            {
                ui.Find<System.Windows.Forms.ComboBox>("comboBox_port").SelectedItem = "COM7";
                ui.Click("btnConnect");
                // The one message box, with an empty caption and the text Success, is already
                // answered when the click returns, since its modal loop also runs the driver's
                // timer.
                Xunit.Assert.Equal(new[] { ": Success" }, ui.Dialogs);
                Xunit.Assert.Equal("Disconnect", ui.Find<System.Windows.Forms.Button>("btnConnect").Text);
                Xunit.Assert.True(ui.Find<System.Windows.Forms.GroupBox>("groupBox_BootModeControl").Enabled);
                // The label is expected to switch once a waiting frame has been handled; the
                // device sends one every 500 ms while in boot mode.
                Xunit.Assert.True(ui.WaitFor(() => ui.Status("label_IAPStatus") == "Update mode"));
                ui.Click("btnConnect");
                Xunit.Assert.Equal("Connect", ui.Find<System.Windows.Forms.Button>("btnConnect").Text);
                // The label reads Disconnect at once, but the Disconnection box appears later and
                // must be waited for.
                Xunit.Assert.Equal("Disconnect", ui.Status("label_IAPStatus"));
                Xunit.Assert.True(ui.WaitFor(() => ui.Dialogs.Contains(": Disconnection")));
            }
        }

        [Xunit.Fact]
        public void Connect_WithoutPortStaysClosed()
        {
            using (FormDriver ui = new FormDriver(true))
            {
                ui.Click("btnConnect");
                Xunit.Assert.Single(ui.Dialogs);
                Xunit.Assert.Equal("Connect", ui.Find<System.Windows.Forms.Button>("btnConnect").Text);
                Xunit.Assert.False(ui.Find<System.Windows.Forms.GroupBox>("groupBox_BootModeControl").Enabled);
            }
        }

        [Xunit.Fact]
        public void ProgramFlash_WritesRecordsFromStartAddress()
        {
            using (FormDriver ui = new FormDriver(true))
            {
                ui.FileToOpen = FormDriver.WriteH16(FormTests.Sample);
                ui.Connect();
                ui.Click("btnLoadh16");
                ui.Click("btnSend");
                // The form is busy while the records go out: it handles each report after the writer has moved on.
                Xunit.Assert.True(ui.WaitFor(() => ui.Status("StatusLabel") == "0/2"));
                System.Threading.Thread.Sleep(3000);
                Xunit.Assert.True(ui.WaitFor(() => ui.Dialogs.Contains("Success: Update success")));
                Xunit.Assert.Equal("Program Finished 2/2", ui.Status("StatusLabel"));
                // The end record goes out as the five bytes of :00000001FF, valid because 0x01 and
                // 0xFF sum to 0x100.
                Xunit.Assert.Contains("Master -> 0x00 0x00 0x00 0x01 0xFF \n", ui.Find<System.Windows.Forms.RichTextBox>("richTextBoxLog").Text);
                Xunit.Assert.True(ui.WaitFor(() => ui.Status("label_IAPStatus") == "Normal mode"));
                // The device erases once, programs the records at E500 and E510, and only then
                // leaves boot mode.
                Xunit.Assert.Equal(new[]
                {
                    "erase",
                    "program E500: 02 0C 3A 00 01 02 03 04 05 06 07 08 09 0A 0B 0C",
                    "program E510: AA 55",
                    "exit",
                }, ui.DeviceReport());
            }
        }

        [Xunit.Fact]
        public void ProgramFlash_WarnsWithoutFileAndStopsAtBadChecksum()
        {
            using (FormDriver ui = new FormDriver(true))
            {
                ui.Connect();
                ui.Click("btnSend");
                Xunit.Assert.Contains("Warning: There haven't any data to program!\nPlease reload H16 file.", ui.Dialogs);
                // The middle record carries checksum 00 where 0A belongs: 02+E5+10+00+AA+55 is
                // 0x1F6, so its bytes sum to 0xF6 rather than 0 modulo 256, and the device answers
                // program fail.
                ui.FileToOpen = FormDriver.WriteH16(FormTests.Sample[1], ":02E51000AA5500", FormTests.Sample[3]);
                ui.Find<System.Windows.Forms.NumericUpDown>("numericUpDown_speed").Value = 500;
                ui.Click("btnLoadh16");
                ui.Click("btnSend");
                Xunit.Assert.True(ui.WaitFor(() => ui.Dialogs.Contains("Error: Update fail")));
                Xunit.Assert.Contains("Program flash fail", ui.Find<System.Windows.Forms.RichTextBox>("richTextBoxLog").Text);
                // Only the erase and the E500 record were logged: the bad record was refused and
                // no exit follows the failure.
                Xunit.Assert.Equal(new[] { "erase", "program E500: 02 0C 3A 00 01 02 03 04 05 06 07 08 09 0A 0B 0C" }, ui.DeviceReport());
            }
        }

        [Xunit.Fact]
        public void ExitUpdateMode_LeavesBootMode()
        {
            using (FormDriver ui = new FormDriver(true))
            {
                ui.FileToOpen = FormDriver.WriteH16(FormTests.Sample);
                ui.Connect();
                ui.Click("btnLoadh16");
                ui.Click("btnFinish");
                Xunit.Assert.True(ui.WaitFor(() => ui.Find<System.Windows.Forms.RichTextBox>("richTextBoxLog").Text.Contains("Left boot mode success")));
                Xunit.Assert.Equal("Normal mode", ui.Status("label_IAPStatus"));
                ui.Click("btnSend");
                Xunit.Assert.Contains("Warning: Slave aleady left boot mode", ui.Dialogs);
                // Finishing sends only the end record, so the device logged no erase or
                // programming before leaving boot mode.
                Xunit.Assert.Equal(new[] { "exit" }, ui.DeviceReport());
                ui.Click("btnConnect");
                Xunit.Assert.True(ui.WaitFor(() => ui.Dialogs.Contains(": Disconnection")));
            }
        }
    }
}
