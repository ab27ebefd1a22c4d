// Stand-in for the licensing runtime of the protector (IntelliLock.Licensing), which can't be had.
// LicenseHost keeps what it is given and hands it back; LicenseStore keeps the licence data it is
// given and hands out no licence.
using System;
using System.Collections;

namespace IntelliLock.Licensing
{
    /// <summary>Licence state; the callers name no value.</summary>
    internal enum LicenseStatus
    {
    }

    /// <summary>Where a licence was found; the callers name no value.</summary>
    internal enum LicenseLocation
    {
    }

    internal static class LicenseStore
    {
        private static byte[] licenseData;

        internal static object GetLicense()
        {
            return null;
        }

        internal static void SetLicenseData(byte[] data)
        {
            licenseData = data;
        }
    }

    internal class LicenseHost
    {
        private readonly Hashtable values = new Hashtable();

        private T Get<T>(string name)
        {
            return values.ContainsKey(name) ? (T)values[name] : default(T);
        }

        internal LicenseLocation GetLocation() { return Get<LicenseLocation>("Location"); }
        internal LicenseStatus GetStatus() { return Get<LicenseStatus>("Status"); }
        internal string GetProductCode() { return Get<string>("ProductKey"); }
        internal void SetLocation(LicenseLocation value) { values["Location"] = value; }
        internal void SetStatus(LicenseStatus value) { values["Status"] = value; }
        internal void SetCheckedStatus(LicenseStatus value) { values["CheckedStatus"] = value; }
        internal void SetFinalStatus(LicenseStatus value) { values["FinalStatus"] = value; }
        internal void SetActivated(bool value) { values["Activated"] = value; }
        internal void SetEnabled(bool value) { values["Enabled"] = value; }
        internal void SetRetryCount(int value) { values["RetryCount"] = value; }
        internal void SetDayCount(int value) { values["DayCount"] = value; }
        internal void SetTrialMode(bool value) { values["TrialMode"] = value; }
        internal void SetExpiryDate(DateTime value) { values["ExpiryDate"] = value; }
        internal void SetRegistered(bool value) { values["Registered"] = value; }
        internal void SetUsageCount(int value) { values["UsageCount"] = value; }
        internal void SetMaxUsers(int value) { values["MaxUsers"] = value; }
        internal void SetOfflineAllowed(bool value) { values["OfflineAllowed"] = value; }
        internal void SetGracePeriod(int value) { values["GracePeriod"] = value; }
        internal void SetLevel(int value) { values["Level"] = value; }
        internal void SetShowNag(bool value) { values["ShowNag"] = value; }
        internal void SetTimeout(int value) { values["Timeout"] = value; }
        internal void SetSilent(bool value) { values["Silent"] = value; }
        internal void SetPort(int value) { values["Port"] = value; }
        internal void SetLogging(bool value) { values["Logging"] = value; }
        internal void SetProductName(string value) { values["ProductName"] = value; }
        internal void SetProductKey(string value) { values["ProductKey"] = value; }
        internal void SetAutoRenew(bool value) { values["AutoRenew"] = value; }
        internal void SetReadOnly(bool value) { values["ReadOnly"] = value; }
        internal void SetHidden(bool value) { values["Hidden"] = value; }
        internal void SetWarned(bool value) { values["Warned"] = value; }
        internal void SetChecked(bool value) { values["Checked"] = value; }
        internal void SetVerified(bool value) { values["Verified"] = value; }
        internal void SetLocked(bool value) { values["Locked"] = value; }
        internal void SetAttempts(int value) { values["Attempts"] = value; }
        internal void SetStrict(bool value) { values["Strict"] = value; }
    }
}
