using System;
using System.ComponentModel;
using System.Management;
using System.Net.NetworkInformation;
using eBTSg4ZPDj2ZXwBF0H;

namespace LicenseTables
{
    internal partial class ProtectedLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// The licence GetLicense hands out: the provider that granted it and the accepted key.
        /// </summary>
        internal class ProviderLicense : License
        {
            private ProtectedLicenseProvider provider;

            private string key;

            internal ProviderLicense(ProtectedLicenseProvider e, string p)
            {
                provider = e;
                key = p;
            }

            public override string LicenseKey
            {
                get { return key; }
            }

            public override void Dispose()
            {
                provider = null;
                key = null;
            }
        }

        /// <summary>
        /// Checks the key w, or, when it is empty, the key the context e saved for the type p. An
        /// accepted key gives a ProviderLicense. Otherwise it throws LicenseException for p when r
        /// (allowExceptions) is set, and returns null when not. The instance q and the other
        /// arguments, the protector's options, are not read by this check.
        /// </summary>
        internal License ValidateLicense(LicenseContext e, Type p, object q, bool r, bool s, bool t, bool u, string v, string w, object x, bool y, bool z, bool aa)
        {
            string key = w;
            if (string.IsNullOrEmpty(key) && e != null)
            {
                key = (string)GetSavedKey(e, p, null);
            }
            if (CheckText(key) != null)
            {
                return new ProviderLicense(this, key);
            }
            if (r)
            {
                throw new LicenseException(p);
            }
            return null;
        }

        /// <summary>
        /// The key saved in the current licence context for this provider's type; null when none.
        /// </summary>
        internal static string GetLicenseKey()
        {
            return (string)GetSavedKey(GetCurrentLicenseContext(), typeof(ProtectedLicenseProvider), null);
        }

        /// <summary>
        /// Returns the text when the key validator verifies its base64 bytes, else null. A text that
        /// is not base64 is refused, not thrown.
        /// </summary>
        internal static string CheckText(string e)
        {
            try
            {
                return VerifyBlock(new KeyValidator(), FromBase64Text(e)) ? e : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Machine name, operating system and processor count.
        /// </summary>
        internal static string GetSystemInfoKey()
        {
            try
            {
                return Environment.MachineName + Environment.OSVersion + Environment.ProcessorCount;
            }
            catch
            {
                return "";
            }
        }

        internal static string GetProcessorId()
        {
            return ReadWmiValue("Win32_Processor", "ProcessorId");
        }

        /// <summary>
        /// The address of the first network adapter that has one, loopback aside.
        /// </summary>
        internal static string GetMacAddress()
        {
            try
            {
                foreach (NetworkInterface e in NetworkInterface.GetAllNetworkInterfaces())
                {
                    string p = e.GetPhysicalAddress().ToString();
                    if (e.NetworkInterfaceType != NetworkInterfaceType.Loopback && p.Length > 0) return p;
                }
            }
            catch
            {
            }
            return "";
        }

        internal static string GetBaseBoardInfo()
        {
            return ReadWmiValue("Win32_BaseBoard", "SerialNumber");
        }

        internal static string GetPhysicalDiskSerial()
        {
            return ReadWmiValue("Win32_DiskDrive", "SerialNumber");
        }

        internal static string GetDiskDeviceName()
        {
            return ReadWmiValue("Win32_DiskDrive", "Model");
        }

        internal static string GetSystemSerial()
        {
            return ReadWmiValue("Win32_BIOS", "SerialNumber");
        }

        /// <summary>
        /// The first non-empty value of property p of WMI class e; "" where WMI can't be read.
        /// </summary>
        private static string ReadWmiValue(string e, string p)
        {
            try
            {
                using (ManagementObjectSearcher q = new ManagementObjectSearcher("SELECT " + p + " FROM " + e))
                {
                    foreach (ManagementBaseObject r in q.Get())
                    {
                        string s = Convert.ToString(r[p]).Trim();
                        if (s.Length > 0) return s;
                    }
                }
            }
            catch
            {
            }
            return "";
        }
    }
}
