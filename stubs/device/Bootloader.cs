// Stand-in for the microcontroller's IAP bootloader behind the FT232 serial line. It talks the
// chip's side of the protocol on its standard input and output (socat joins them to a
// pseudo-terminal linked as COM7) and writes what reached the chip to standard error.
// Records in: count, address high, address low, type, count data bytes, checksum (all bytes
// sum to 0 modulo 256); type 0x80 erases, 0x00 programs, 0x01 leaves boot mode.
// Frames out: 0x03, code, checksum (the three sum to 0x100).
using System.Linq;

namespace device
{
    class Bootloader
    {
        private const byte WAITING = 0x05;
        private const byte ERASE_DONE = 0x02;
        private const byte ERASE_FAIL = 0x0F;
        private const byte PROGRAM_DONE = 0x03;
        private const byte PROGRAM_FAIL = 0x10;
        private const byte LEFT_BOOT_MODE = 0x04;

        // The chip's flash: old firmware (here zeros) until erased to 0xFF, then programmed.
        private byte[] flash = new byte[0x10000];
        private volatile bool bootMode = true;
        private System.IO.Stream input = System.Console.OpenStandardInput();
        private System.IO.Stream output = System.Console.OpenStandardOutput();

        static void Main()
        {
            new Bootloader().Run();
        }

        private void Run()
        {
            new System.Threading.Thread(this.SendWaiting) { IsBackground = true }.Start();
            byte[] header = new byte[4];
            while (this.Read(header))
            {
                byte[] rest = new byte[header[0] + 1];
                if (!this.Read(rest))
                {
                    return;
                }
                if (this.bootMode)
                {
                    this.Handle(header, rest);
                }
            }
        }

        private void Handle(byte[] header, byte[] rest)
        {
            int address = header[1] << 8 | header[2];
            int sum = 0;
            foreach (byte b in header.Concat(rest))
            {
                sum += b;
            }
            bool checksumOk = (sum & 0xFF) == 0;
            if (header[3] == 0x80)
            {
                if (checksumOk)
                {
                    for (int i = 0; i < this.flash.Length; i++)
                    {
                        this.flash[i] = 0xFF;
                    }
                    System.Console.Error.WriteLine("erase");
                }
                this.Answer(checksumOk ? ERASE_DONE : ERASE_FAIL);
            }
            else if (header[3] == 0x00 && checksumOk)
            {
                System.Array.Copy(rest, 0, this.flash, address, header[0]);
                System.Console.Error.WriteLine("program " + address.ToString("X4") + ": " + System.BitConverter.ToString(rest, 0, header[0]).Replace("-", " "));
                this.Answer(PROGRAM_DONE);
            }
            else if (header[3] == 0x01 && checksumOk)
            {
                this.bootMode = false;
                System.Console.Error.WriteLine("exit");
                this.Answer(LEFT_BOOT_MODE);
            }
            else
            {
                this.Answer(PROGRAM_FAIL);
            }
        }

        private bool Read(byte[] buffer)
        {
            for (int done = 0; done < buffer.Length;)
            {
                int n = this.input.Read(buffer, done, buffer.Length - done);
                if (n <= 0)
                {
                    return false;
                }
                done += n;
            }
            return true;
        }

        private void SendWaiting()
        {
            while (this.bootMode)
            {
                this.Answer(WAITING);
                System.Threading.Thread.Sleep(500);
            }
        }

        private void Answer(byte code)
        {
            lock (this.output)
            {
                this.output.Write(new byte[] { 0x03, code, (byte)(0x100 - 0x03 - code) }, 0, 3);
                this.output.Flush();
            }
        }
    }
}
