// Stand-in for Windows' WMI (System.Management), which Mono doesn't implement: only the
// members that Form1_Load calls, for its class Win32_PnpEntity, whose instances are this machine's
// serial ports as Mono's SerialPort reaches them: each COM<number> link or device in the
// working directory (SerialPort opens PortName as a path), named "USB Serial Port (COMn)".
namespace System.Management
{
    public class ManagementClass
    {
        public ManagementClass(string path)
        {
        }

        public ManagementObjectCollection GetInstances()
        {
            ManagementObjectCollection instances = new ManagementObjectCollection();
            foreach (string entry in System.IO.Directory.GetFileSystemEntries("."))
            {
                string name = System.IO.Path.GetFileName(entry);
                if (System.Text.RegularExpressions.Regex.IsMatch(name, @"^COM[0-9]+$"))
                {
                    instances.Add(new ManagementObject("USB Serial Port (" + name + ")"));
                }
            }
            return instances;
        }
    }

    public class ManagementObjectCollection : System.Collections.Generic.List<ManagementObject>
    {
    }

    public class ManagementObject
    {
        private readonly string name;

        public ManagementObject(string name)
        {
            this.name = name;
        }

        public object GetPropertyValue(string propertyName)
        {
            return propertyName == "Name" ? this.name : null;
        }
    }
}
