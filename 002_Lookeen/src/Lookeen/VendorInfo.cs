using System.IO;

namespace Lookeen
{
    /// <summary>
    /// The vendor data of an installation, read from vdr.bin: text lines Name=Value.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
    public class VendorInfo
    {
        private string _UpdateURL = "";

        /// <summary>
        /// Address of the vendor's update setup.
        /// </summary>
        public string UpdateURL
        {
            get { return _UpdateURL; }
            set { _UpdateURL = value; }
        }

        /// <summary>
        /// A missing file gives a VendorInfo with an empty address.
        /// </summary>
        public static VendorInfo ReadFromFile(string file)
        {
            VendorInfo vi = new VendorInfo();
            if (!File.Exists(file))
                return vi;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split(new char[] { '=' }, 2);
                if (parts.Length == 2 && parts[0].Trim() == "UpdateURL")
                    vi._UpdateURL = parts[1].Trim();
            }
            return vi;
        }
    }
}
