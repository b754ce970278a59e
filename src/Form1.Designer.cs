using System.Linq;

namespace ft232comm
{
    public class Form1 : System.Windows.Forms.Form
    {

        private System.Windows.Forms.Button btnFinish;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnLoadh16;
        private System.Windows.Forms.TextBox textBoxH16Line;
        private System.Windows.Forms.RichTextBox richTextBoxLog;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.ComboBox comboBox_port;
        private System.Windows.Forms.ComboBox comboBox_baudrate;
        private System.Windows.Forms.GroupBox groupBox_PortSeting;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox_BootModeControl;
        private System.Windows.Forms.GroupBox groupBox_Transformer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_startAddress;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel;
        private System.Windows.Forms.ToolStripProgressBar progressBar1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown numericUpDown_speed;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ComboBox comboBox_StopBit;
        private System.Windows.Forms.ComboBox comboBox_Parity;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBox_chip;
        private System.Windows.Forms.ToolStripStatusLabel label_IAPStatus;
        private System.Collections.Generic.Dictionary<int,int> CHIP_IAP_START_ADR = new System.Collections.Generic.Dictionary<int, int>
        {
            { 0, 0xE500}, // 6801   
            { 1, 0xC500}, // 6812
            { 2, 0xC500}, // 6822
            { 3, 0xC500}, // 6821
            { 4, 0xC500}, // 6832
            { 5, 0xC500}, // 6815
            { 6, 0x8500}, // 6825
            { 7, 0x8500}, // 6835
            { 8, 0x8C00}, // 6902
            { 9, 0x8C00}, // 6903
            { 10, 0x8C00}, // 6935
            { 11, 0x0800}, // SQ7613
            { 12, 0x0800}, // SQ7615
            { 13, 0x0800}, // SQ7617
            { 14, 0x4600}, // SQ7653
        };

        private System.ComponentModel.BackgroundWorker uartRead_worker = new System.ComponentModel.BackgroundWorker();
        private System.ComponentModel.BackgroundWorker uartWrite_worker = new System.ComponentModel.BackgroundWorker();
        private System.IO.Ports.SerialPort ft232 = new System.IO.Ports.SerialPort();

        private string H16file = string.Empty;
        private System.Collections.Generic.List<System.Collections.Generic.List<byte>> flashValue = new System.Collections.Generic.List<System.Collections.Generic.List<byte>>();
        private string statusCheck = string.Empty;
        private System.Collections.Generic.List<int> slaveFB = new System.Collections.Generic.List<int>();
        private string[] feedback = new string[3];
        private int rowCount = 0;
        private bool isPolling = false;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;

        public Form1()
        {
            InitializeComponent();

            this.uartRead_worker.WorkerReportsProgress = true;
            this.uartRead_worker.DoWork += UartRead_worker_DoWork;
            this.uartRead_worker.ProgressChanged += UartRead_worker_ProgressChanged;
            this.uartRead_worker.RunWorkerCompleted += UartRead_worker_RunWorkerCompleted;

            this.uartWrite_worker.WorkerReportsProgress = true;
            this.uartWrite_worker.DoWork += UartWrite_worker_DoWork;
            this.uartWrite_worker.ProgressChanged += UartWrite_worker_ProgressChanged;
            this.uartWrite_worker.RunWorkerCompleted += UartWrite_worker_RunWorkerCompleted;
            this.uartWrite_worker.WorkerSupportsCancellation = true;
        }


        private void UartWrite_worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                System.Threading.Thread.Sleep(2000);
                for (;this.rowCount < this.flashValue.Count;this.rowCount++)
                {
                    if (this.uartWrite_worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    byte[] v_send_value = this.flashValue[this.rowCount].ToArray();
                    if (this.ft232.IsOpen)
                    {
                        this.ft232.Write(v_send_value, 0, v_send_value.Length);
                        this.uartWrite_worker.ReportProgress(this.rowCount);
                        // waiting for slaver write finish
                        System.Threading.Thread.Sleep((int)e.Argument);
                    }
                }
            }
            catch(System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void UartWrite_worker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            string v_record_time = System.DateTime.Now.ToString("HH:mm:ss.ff");
            this.richTextBoxLog.AppendText("[" + v_record_time + "] Master -> Sent program flash command\n");
            this.textBoxH16Line.Clear();
            for (int i = 0; i < this.flashValue[e.ProgressPercentage].Count;i++)
            {
                this.textBoxH16Line.Text += "0x" + System.Convert.ToString(this.flashValue[e.ProgressPercentage][i], 16).PadLeft(2, '0').ToUpper() + " ";
            }
            this.richTextBoxLog.AppendText("[" + v_record_time + "] Master -> " + this.textBoxH16Line.Text + "\n");
        }

        private void UartWrite_worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (this.progressBar1.Value == this.progressBar1.Maximum)
            {
                this.StatusLabel.Text = "Program Finished " + this.StatusLabel.Text;
                System.Windows.Forms.MessageBox.Show("Update success", "Success", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Update fail", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            groupBoxControl(true);
            if (!e.Cancelled)
            {
                this.setPolling(false);
            }
        }

        private void UartRead_worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                while (this.ft232.IsOpen)
                {
                    this.slaveFB.Add(this.ft232.ReadByte());
                    // Wait to iap completed
                    try
                    {
                        if (this.slaveFB.Last()<=253 && this.slaveFB.Last() >= 237)
                        {
                            string v_feedback = "0x" + System.Convert.ToString(this.slaveFB[this.slaveFB.Count - 3], 16).PadLeft(2, '0').ToUpper() +
                                    " 0x" + System.Convert.ToString(this.slaveFB[this.slaveFB.Count - 2], 16).PadLeft(2, '0').ToUpper() +
                                    " 0x" + System.Convert.ToString(this.slaveFB[this.slaveFB.Count - 1], 16).PadLeft(2, '0').ToUpper();
                            this.uartRead_worker.ReportProgress(0, v_feedback);
                            this.slaveFB.Clear();
                        }
                    }
                    catch(System.Exception)
                    {
                    }
                }
            }
            catch(System.Exception)
            {
                this.uartRead_worker.ReportProgress(0, "Disconnect");
            }
        }
        private void UartRead_worker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            string v_feedback = (string)e.UserState;
            if (v_feedback == "0x03 0x05 0xF8")
            {
                this.setPolling(true);
            }
            else
            {
                string v_record_time = System.DateTime.Now.ToString("HH:mm:ss.ff");
                this.richTextBoxLog.AppendText("[" + v_record_time + "] Slave -> " + v_feedback + "\n");
                this.richTextBoxLog.ScrollToCaret();
                if (v_feedback == "0x03 0x02 0xFB")
                {
                    this.richTextBoxLog.AppendTextColorful("[" + v_record_time + "] Slave -> Erase flash success", System.Drawing.Color.Green, true);
                    this.writeFlash();
                }
                if (v_feedback == "0x03 0x04 0xF9")
                {
                    this.setPolling(false);
                    this.richTextBoxLog.AppendTextColorful("[" + v_record_time + "] Slave -> Left boot mode success", System.Drawing.Color.Green, true);
                }
                if (v_feedback == "0x03 0x03 0xFA")
                {
                    this.richTextBoxLog.AppendTextColorful("[" + v_record_time + "] Slave -> Program success\n", System.Drawing.Color.Green, true);
                    this.progressBar1.Value +=1;
                    this.StatusLabel.Text = this.progressBar1.Value.ToString() + "/" + this.progressBar1.Maximum.ToString();
                }
                if (v_feedback == "0x03 0x0A 0xF3")
                {
                    this.richTextBoxLog.AppendTextColorful("[" + v_record_time + "] Slave -> UART error by overflow", System.Drawing.Color.Red, true);
                }
                if (v_feedback == "0x03 0x0F 0xEE")
                {
                    this.richTextBoxLog.AppendTextColorful("[" + v_record_time + "] Slave -> Erase flash fail", System.Drawing.Color.Red, true);
                }
                if (v_feedback == "0x03 0x10 0xED")
                {
                    this.richTextBoxLog.AppendTextColorful("[" + v_record_time + "] Slave -> Program flash fail", System.Drawing.Color.Red, true);
                    if( this.uartWrite_worker.IsBusy)
                    {
                        this.uartWrite_worker.CancelAsync();
                    }
                }
            }
        }

        private void UartRead_worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Disconnection");
        }
        
        private void btnConnect_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.btnConnect.Text == "Connect")
                {
                    this.ft232.BaudRate = System.Convert.ToInt32(this.comboBox_baudrate.SelectedItem);
                    this.ft232.PortName = (string)this.comboBox_port.SelectedItem;
                    this.ft232.StopBits = (System.IO.Ports.StopBits)this.comboBox_StopBit.SelectedIndex;
                    this.ft232.Parity = (System.IO.Ports.Parity)this.comboBox_Parity.SelectedIndex;
                    this.ft232.Open();
                    if (ft232.IsOpen)
                    {
                        this.groupBox_BootModeControl.Enabled = true;
                        this.btnConnect.Text = "Disconnect";
                        this.label_IAPStatus.Text = "Connect";
                        System.Windows.Forms.MessageBox.Show("Success");
                        this.uartRead_worker.RunWorkerAsync();
                    }
                }
                else
                {
                    this.ft232.Close();
                    this.groupBox_BootModeControl.Enabled = false;
                    this.btnConnect.Text = "Connect";
                    this.label_IAPStatus.Text = "Disconnect";
                    this.label_IAPStatus.ForeColor = System.Drawing.Color.Black;
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                if (ex.StackTrace.Contains("BaudRate")) this.errorProvider1.SetError(this.comboBox_baudrate, ex.Message);
                if (ex.StackTrace.Contains("PortName")) this.errorProvider1.SetError(this.comboBox_port, ex.Message);
            }
        }

        private void btnFinish_Click(object sender, System.EventArgs e)
        {
            try
            {
                byte[] v_send_value = new byte[5]{0x00,0x00,0x00,0x01,0xFF}; 
                string v_record_time = System.DateTime.Now.ToString("HH:mm:ss.ff");
                this.richTextBoxLog.AppendText("[" + v_record_time + "] Master -> Sent exit update mode command\n");
                this.richTextBoxLog.AppendText("[" + v_record_time + "] Master -> 0x00, 0x00, 0x00, 0x01, 0xFF\n");
                var o = this.ft232.BaseStream;
                if (this.ft232.IsOpen)
                {
                    this.ft232.Write(v_send_value, 0, v_send_value.Length);
                    this.setPolling(false);
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void btnLoadh16_Click(object sender, System.EventArgs e)
        {
            // Check address length
            if (this.textBox_startAddress.TextLength != 4)
            {
                System.Windows.Forms.MessageBox.Show("Update address set error,\nNeed to fill in 4 bytes length.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                this.errorProvider1.SetError(this.textBox_startAddress, "Error value");
            }
            else
            {
                // Check flash start address is in the H16 file or not
                bool isH16OK = false;
                // OpenFileDialog
                System.Windows.Forms.OpenFileDialog opf = new System.Windows.Forms.OpenFileDialog();
                opf.Title = "Please select update H16 file";
                opf.Filter = "H16 file|*.h16|Text file|*.txt";
                opf.ShowDialog();
                if (opf.FileName != "")
                {
                    this.errorProvider1.SetError(this.textBox_startAddress, "");
                    this.errorProvider1.SetError(this.btnLoadh16, "");
                    this.flashValue.Clear();
                    this.textBoxH16Line.Clear();
                    this.rowCount = 0;
                    this.H16file = opf.FileName;
                    using (System.IO.StreamReader readFile = new System.IO.StreamReader(this.H16file, true))
                    {
                        while (!readFile.EndOfStream)
                        {
                            System.Collections.Generic.List<byte> temp = new System.Collections.Generic.List<byte>();
                            string line = readFile.ReadLine().Replace(":", "");
                            if (line.Length < 6)
                                continue;
                            string lineWirteByteTemp = string.Empty;
                            if ((line[2].ToString() + line[3].ToString() + line[4].ToString() + line[5].ToString()) == this.textBox_startAddress.Text)
                                isH16OK = true;
                            for (int index = 0; index < line.Length & isH16OK; index++)
                            {
                                lineWirteByteTemp += line[index].ToString();
                                if (index > 0 && index % 2 != 0 || index == line.Length - 1)
                                {
                                    temp.Add(System.Convert.ToByte(lineWirteByteTemp, 16));
                                    lineWirteByteTemp = string.Empty;
                                }
                            }
                            if (isH16OK)
                            {
                                this.flashValue.Add(temp);
                            }
                        }
                        if (!isH16OK)
                        {
                            System.Windows.Forms.MessageBox.Show("Can't find start address", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            this.errorProvider1.SetError(this.textBox_startAddress, "Error value");
                        }
                    }
                    if (isH16OK)
                    {
                        for (int i = 0; i < this.flashValue[this.rowCount].Count; i++)
                        {
                            this.textBoxH16Line.Text += "0x" + System.Convert.ToString(this.flashValue[0][i], 16).PadLeft(2, '0').ToUpper() + " ";
                        }
                    }
                }
            }
        }

        private void writeFlash()
        {
            if (this.isPolling && this.flashValue.Count!=0)
            {
                this.rowCount = 0;
                this.progressBar1.Visible = true;
                this.progressBar1.Maximum = this.flashValue.Count-1;
                this.progressBar1.Value = 0;
                this.StatusLabel.Text = "0/" + this.progressBar1.Maximum.ToString();
                this.uartWrite_worker.RunWorkerAsync(System.Convert.ToInt32(this.numericUpDown_speed.Value));
            }
            else
            {
                if (this.flashValue.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("There haven't any data to program!\nPlease reload H16 file.", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    this.errorProvider1.SetError(this.btnLoadh16, "Load H16 first!");
                }
                else {
                    System.Windows.Forms.MessageBox.Show("Slave aleady left boot mode", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                this.groupBoxControl(true);
            }
            
        }

        private void eraseFlash(object sender, System.EventArgs e)
        {
            try
            {
                if (!this.isPolling)
                {
                    System.Windows.Forms.MessageBox.Show("Slave aleady left boot mode", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                if (this.flashValue.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("There haven't any data to program!\nPlease reload H16 file.", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    this.errorProvider1.SetError(this.btnLoadh16, "Load H16 first!");
                    return;
                }
                groupBoxControl(false);
                byte[] v_send_value = new byte[5] { 0x00, 0x00, 0x00,0x80,0x80};
                string v_record_time = System.DateTime.Now.ToString("HH:mm:ss.ff");
                this.richTextBoxLog.AppendText("[" + v_record_time + "] Master -> Sent erase flash command\n");
                this.richTextBoxLog.AppendText("[" + v_record_time + "] Master -> 0x00, 0x00, 0x00, 0x80, 0x80\n");
                var o = this.ft232.BaseStream;
                if (this.ft232.IsOpen)
                {
                    this.ft232.Write(v_send_value, 0, v_send_value.Length);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("COM Port is disconnect", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    this.groupBoxControl(true);
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                groupBoxControl(true);
            }
        }

        private void Form1_Load(object sender, System.EventArgs e)
        {
            this.comboBox_Parity.SelectedIndex = 0;
            this.comboBox_StopBit.SelectedIndex = 1;
            this.comboBox_chip.SelectedIndex = 0;
            this.comboBox_baudrate.SelectedIndex = 0;
            this.comboBox_port.Items.Clear();
            this.Text += " V1.2.2(220331)";
            System.Management.ManagementClass mcPort = new System.Management.ManagementClass("Win32_PnpEntity");
            System.Management.ManagementObjectCollection mocPorts = mcPort.GetInstances();
            foreach (System.Management.ManagementObject mProperty in mocPorts)
            {
                if (mProperty.GetPropertyValue("Name") != null)
                {
                    string port_name = mProperty.GetPropertyValue("Name").ToString();
                    if (port_name.Contains("COM") && port_name.Any(char.IsDigit))
                    {
                        var m = System.Text.RegularExpressions.Regex.Match(port_name, @"\(COM.+?\)");
                        if (m.Success)
                        {
                            foreach (var x in m.Groups)
                            {
                                if (x.ToString().Contains("COM"))
                                    this.comboBox_port.Items.Add(x.ToString().Replace("(", "").Replace(")", ""));
                            }
                        }
                    }
                }
            }
        }

        private void comboBox_port_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.comboBox_port.SelectedIndex != -1)
                errorProvider1.SetError(this.comboBox_port, "");
        }

        private void textBox_startAddress_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            errorProvider1.SetError(this.textBox_startAddress, "");
        }

        private void comboBox_baudrate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.comboBox_baudrate.SelectedIndex != -1)
                errorProvider1.SetError(this.comboBox_baudrate, "");
        }

        private void comboBox_chip_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.comboBox_chip.SelectedItem.ToString() != "other")
            {
                this.textBox_startAddress.Enabled = false;
                this.textBox_startAddress.Text = System.Convert.ToString(this.CHIP_IAP_START_ADR[this.comboBox_chip.SelectedIndex], 16).ToUpper().PadLeft(4, '0');
            }
            else
            {
                this.textBox_startAddress.Enabled = true;
                this.textBox_startAddress.Text = "0000";
            }
        }

        private void setPolling(bool p)
        {
            this.isPolling = p;
            if (p)
            {
                
                this.label_IAPStatus.Text = "Update mode";
                if(this.label_IAPStatus.ForeColor != System.Drawing.Color.LimeGreen)
                    this.label_IAPStatus.ForeColor = System.Drawing.Color.LimeGreen;
                else
                    this.label_IAPStatus.ForeColor = System.Drawing.Color.Green;
            }
            else
            {
                
                this.label_IAPStatus.Text = "Normal mode";
                this.label_IAPStatus.ForeColor = System.Drawing.Color.Red;
            }
        }

        private void groupBoxControl(bool x)
        {
            this.groupBox_PortSeting.Enabled = x;
            this.groupBox_BootModeControl.Enabled = x;
            this.groupBox_Transformer.Enabled = x;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnLoadh16 = new System.Windows.Forms.Button();
            this.textBoxH16Line = new System.Windows.Forms.TextBox();
            this.richTextBoxLog = new System.Windows.Forms.RichTextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.comboBox_port = new System.Windows.Forms.ComboBox();
            this.comboBox_baudrate = new System.Windows.Forms.ComboBox();
            this.groupBox_PortSeting = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBox_StopBit = new System.Windows.Forms.ComboBox();
            this.comboBox_Parity = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox_BootModeControl = new System.Windows.Forms.GroupBox();
            this.groupBox_Transformer = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBox_chip = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericUpDown_speed = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_startAddress = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.label_IAPStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox_PortSeting.SuspendLayout();
            this.groupBox_BootModeControl.SuspendLayout();
            this.groupBox_Transformer.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_speed)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(208, 17);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(186, 56);
            this.btnFinish.TabIndex = 0;
            this.btnFinish.Text = "Exit Update Mode";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(8, 131);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(186, 56);
            this.btnConnect.TabIndex = 1;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnLoadh16
            // 
            this.btnLoadh16.Location = new System.Drawing.Point(9, 78);
            this.btnLoadh16.Name = "btnLoadh16";
            this.btnLoadh16.Size = new System.Drawing.Size(89, 23);
            this.btnLoadh16.TabIndex = 2;
            this.btnLoadh16.Text = "Load H16 file";
            this.btnLoadh16.UseVisualStyleBackColor = true;
            this.btnLoadh16.Click += new System.EventHandler(this.btnLoadh16_Click);
            // 
            // textBoxH16Line
            // 
            this.textBoxH16Line.Location = new System.Drawing.Point(104, 78);
            this.textBoxH16Line.Name = "textBoxH16Line";
            this.textBoxH16Line.Size = new System.Drawing.Size(290, 22);
            this.textBoxH16Line.TabIndex = 4;
            // 
            // richTextBoxLog
            // 
            this.richTextBoxLog.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.richTextBoxLog.Location = new System.Drawing.Point(12, 230);
            this.richTextBoxLog.Name = "richTextBoxLog";
            this.richTextBoxLog.Size = new System.Drawing.Size(616, 137);
            this.richTextBoxLog.TabIndex = 5;
            this.richTextBoxLog.Text = "";
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(16, 17);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(186, 56);
            this.btnSend.TabIndex = 6;
            this.btnSend.Text = "Program Flash";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.eraseFlash);
            // 
            // comboBox_port
            // 
            this.comboBox_port.FormattingEnabled = true;
            this.comboBox_port.Location = new System.Drawing.Point(73, 21);
            this.comboBox_port.Name = "comboBox_port";
            this.comboBox_port.Size = new System.Drawing.Size(121, 20);
            this.comboBox_port.TabIndex = 7;
            this.comboBox_port.SelectedIndexChanged += new System.EventHandler(this.comboBox_port_SelectedIndexChanged);
            // 
            // comboBox_baudrate
            // 
            this.comboBox_baudrate.FormatString = "N0";
            this.comboBox_baudrate.FormattingEnabled = true;
            this.comboBox_baudrate.Items.AddRange(new object[] {
            "115200",
            "57600",
            "38400",
            "19200",
            "9600",
            "4800",
            "2400",
            "1200"});
            this.comboBox_baudrate.Location = new System.Drawing.Point(73, 47);
            this.comboBox_baudrate.Name = "comboBox_baudrate";
            this.comboBox_baudrate.Size = new System.Drawing.Size(121, 20);
            this.comboBox_baudrate.TabIndex = 8;
            this.comboBox_baudrate.SelectedIndexChanged += new System.EventHandler(this.comboBox_baudrate_SelectedIndexChanged);
            // 
            // groupBox_PortSeting
            // 
            this.groupBox_PortSeting.Controls.Add(this.label7);
            this.groupBox_PortSeting.Controls.Add(this.label6);
            this.groupBox_PortSeting.Controls.Add(this.comboBox_StopBit);
            this.groupBox_PortSeting.Controls.Add(this.btnConnect);
            this.groupBox_PortSeting.Controls.Add(this.comboBox_Parity);
            this.groupBox_PortSeting.Controls.Add(this.label2);
            this.groupBox_PortSeting.Controls.Add(this.label1);
            this.groupBox_PortSeting.Controls.Add(this.comboBox_port);
            this.groupBox_PortSeting.Controls.Add(this.comboBox_baudrate);
            this.groupBox_PortSeting.Location = new System.Drawing.Point(12, 12);
            this.groupBox_PortSeting.Name = "groupBox_PortSeting";
            this.groupBox_PortSeting.Size = new System.Drawing.Size(207, 200);
            this.groupBox_PortSeting.TabIndex = 9;
            this.groupBox_PortSeting.TabStop = false;
            this.groupBox_PortSeting.Text = "Serial Port Setting";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 108);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(46, 12);
            this.label7.TabIndex = 14;
            this.label7.Text = "Stop Bit:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(27, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 12);
            this.label6.TabIndex = 13;
            this.label6.Text = "Parity:";
            // 
            // comboBox_StopBit
            // 
            this.comboBox_StopBit.FormattingEnabled = true;
            this.comboBox_StopBit.Items.AddRange(new object[] {
            "None",
            "One",
            "Two"});
            this.comboBox_StopBit.Location = new System.Drawing.Point(73, 105);
            this.comboBox_StopBit.Name = "comboBox_StopBit";
            this.comboBox_StopBit.Size = new System.Drawing.Size(121, 20);
            this.comboBox_StopBit.TabIndex = 12;
            // 
            // comboBox_Parity
            // 
            this.comboBox_Parity.FormattingEnabled = true;
            this.comboBox_Parity.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even"});
            this.comboBox_Parity.Location = new System.Drawing.Point(73, 75);
            this.comboBox_Parity.Name = "comboBox_Parity";
            this.comboBox_Parity.Size = new System.Drawing.Size(121, 20);
            this.comboBox_Parity.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "Baud Rate:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "COM Port:";
            // 
            // groupBox_BootModeControl
            // 
            this.groupBox_BootModeControl.Controls.Add(this.btnSend);
            this.groupBox_BootModeControl.Controls.Add(this.btnFinish);
            this.groupBox_BootModeControl.Enabled = false;
            this.groupBox_BootModeControl.Location = new System.Drawing.Point(225, 126);
            this.groupBox_BootModeControl.Name = "groupBox_BootModeControl";
            this.groupBox_BootModeControl.Size = new System.Drawing.Size(403, 86);
            this.groupBox_BootModeControl.TabIndex = 10;
            this.groupBox_BootModeControl.TabStop = false;
            this.groupBox_BootModeControl.Text = "Sent Command";
            // 
            // groupBox_Transformer
            // 
            this.groupBox_Transformer.Controls.Add(this.label8);
            this.groupBox_Transformer.Controls.Add(this.comboBox_chip);
            this.groupBox_Transformer.Controls.Add(this.groupBox1);
            this.groupBox_Transformer.Controls.Add(this.textBox_startAddress);
            this.groupBox_Transformer.Controls.Add(this.label4);
            this.groupBox_Transformer.Controls.Add(this.btnLoadh16);
            this.groupBox_Transformer.Controls.Add(this.textBoxH16Line);
            this.groupBox_Transformer.Location = new System.Drawing.Point(225, 13);
            this.groupBox_Transformer.Name = "groupBox_Transformer";
            this.groupBox_Transformer.Size = new System.Drawing.Size(403, 107);
            this.groupBox_Transformer.TabIndex = 11;
            this.groupBox_Transformer.TabStop = false;
            this.groupBox_Transformer.Text = "H16 Transformer";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(31, 12);
            this.label8.TabIndex = 11;
            this.label8.Text = "Chip:";
            // 
            // comboBox_chip
            // 
            this.comboBox_chip.FormattingEnabled = true;
            this.comboBox_chip.Items.AddRange(new object[] {
            "MQ6801",
            "MQ6812",
            "MQ6822",
            "MQ6821",
            "MQ6832",
            "MQ6815",
            "MQ6825",
            "MQ6835",
            "MQ6902",
            "MQ6903",
            "MQ6935",
            "SQ7613",
            "SQ7615",
            "SQ7617",
            "SQ7653",
            "other"});
            this.comboBox_chip.Location = new System.Drawing.Point(47, 20);
            this.comboBox_chip.Name = "comboBox_chip";
            this.comboBox_chip.Size = new System.Drawing.Size(147, 20);
            this.comboBox_chip.TabIndex = 10;
            this.comboBox_chip.SelectedIndexChanged += new System.EventHandler(this.comboBox_chip_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numericUpDown_speed);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Location = new System.Drawing.Point(213, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(181, 58);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Write Rate";
            // 
            // numericUpDown_speed
            // 
            this.numericUpDown_speed.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDown_speed.Location = new System.Drawing.Point(15, 21);
            this.numericUpDown_speed.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDown_speed.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDown_speed.Name = "numericUpDown_speed";
            this.numericUpDown_speed.Size = new System.Drawing.Size(73, 22);
            this.numericUpDown_speed.TabIndex = 7;
            this.numericUpDown_speed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown_speed.ThousandsSeparator = true;
            this.numericUpDown_speed.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(94, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(18, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "ms";
            // 
            // textBox_startAddress
            // 
            this.textBox_startAddress.Location = new System.Drawing.Point(122, 49);
            this.textBox_startAddress.Name = "textBox_startAddress";
            this.textBox_startAddress.Size = new System.Drawing.Size(72, 22);
            this.textBox_startAddress.TabIndex = 6;
            this.textBox_startAddress.Text = "E500";
            this.textBox_startAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_startAddress_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(115, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "Update start address: 0x";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 215);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 12);
            this.label3.TabIndex = 12;
            this.label3.Text = "Feedback Log";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.label_IAPStatus,
            this.StatusLabel,
            this.progressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 376);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(639, 24);
            this.statusStrip1.TabIndex = 13;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Font = new System.Drawing.Font("Microsoft JhengHei UI", 11F, System.Drawing.FontStyle.Bold);
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(58, 19);
            this.toolStripStatusLabel1.Text = "Status:";
            // 
            // label_IAPStatus
            // 
            this.label_IAPStatus.AutoSize = false;
            this.label_IAPStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.label_IAPStatus.Font = new System.Drawing.Font("Microsoft JhengHei UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(5)));
            this.label_IAPStatus.ForeColor = System.Drawing.Color.Black;
            this.label_IAPStatus.Name = "label_IAPStatus";
            this.label_IAPStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label_IAPStatus.Size = new System.Drawing.Size(150, 19);
            this.label_IAPStatus.Text = "Disconnect";
            this.label_IAPStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StatusLabel
            // 
            this.StatusLabel.AutoSize = false;
            this.StatusLabel.MergeIndex = 2;
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(210, 19);
            this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // progressBar1
            // 
            this.progressBar1.MergeIndex = 3;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.progressBar1.Size = new System.Drawing.Size(200, 18);
            this.progressBar1.Visible = false;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(639, 400);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox_Transformer);
            this.Controls.Add(this.groupBox_BootModeControl);
            this.Controls.Add(this.groupBox_PortSeting);
            this.Controls.Add(this.richTextBoxLog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "COM Port to UART Communication Program Tool";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox_PortSeting.ResumeLayout(false);
            this.groupBox_PortSeting.PerformLayout();
            this.groupBox_BootModeControl.ResumeLayout(false);
            this.groupBox_Transformer.ResumeLayout(false);
            this.groupBox_Transformer.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_speed)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
