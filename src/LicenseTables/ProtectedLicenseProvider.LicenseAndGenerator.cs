/*
 * This part of a LicenseProvider subclass does four jobs: it runs license validation from
 * GetLicense and EnsureLicenseValidated, it builds paths and hashes, it keeps a xorshift random
 * generator in four uint fields, and it builds a hardware fingerprint. Both validation entry
 * points hand their work to ValidateLicense, and fixed text comes from ProcessPatcher.GetString by
 * numeric id. Every generator method advances the same stateA to stateD fields, so the order of
 * calls on one instance changes every later value. SetSeed fixes the starting state.
 * ComputeFingerprint hashes machine identifiers with MD5 under FingerprintLock.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Reflection;
using Memory.Patching;

namespace LicenseTables
{
    internal partial class ProtectedLicenseProvider : System.ComponentModel.LicenseProvider
    {
        /// <summary>
        /// Windows path length limit, used as the buffer capacity when GetEntryLocation asks for
        /// the process file name.
        /// </summary>
        const int MAX_PATH = 260;

        /// <summary>
        /// Nested calls made while validation is running see the flag set and get a license back at
        /// once instead of running validation again. The flag is cleared once validation returns or
        /// throws.
        /// </summary>
        public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext e, System.Type p, object q, bool r)
        {
            // The flag is read before the lock is taken. Any caller that arrives while the flag is
            // set, from this thread or another, gets a ProviderLicense at once instead of waiting.
            if (initialized == true)
            {
                return new ProviderLicense(this, Memory.Patching.ProcessPatcher.GetString(3560));
            }
            // The flag is set before the lock so that calls made from inside ValidateLicense
            // return early instead of validating again.
            initialized = true;
            lock (LicenseLock)
            {
                try
                {
                    // The caller's context, type, instance and flag are passed through unchanged.
                    // Only the remaining arguments are fixed here.
                    System.ComponentModel.License n = ValidateLicense(e, p, q, r, false, false, false, Memory.Patching.ProcessPatcher.GetString(3582), Memory.Patching.ProcessPatcher.GetString(3628), null, false, false, false);
                    return n;
                }
                finally
                {
                    initialized = false;
                }
            }
        }

        internal static void EnsureLicenseValidated()
        {
            // checkedOnce is set before validation runs. If ValidateLicense throws, later calls do
            // not retry, and a call made during validation skips it.
            if (checkedOnce == false)
            {
                checkedOnce = true;
                // A fresh provider instance runs the check with no license context, and the key
                // comes from GetLicenseKey.
                new ProtectedLicenseProvider().ValidateLicense(null, typeof(ProtectedLicenseProvider), true, true, false, false, false, Memory.Patching.ProcessPatcher.GetString(3636), GetLicenseKey(), null, false, false, false);
            }
        }

        /// <summary>
        /// The template is filled with two values: the license directory for the current
        /// LicenseManager context, and the assembly's simple name joined to e by a fixed piece of
        /// text.
        /// </summary>
        internal static string BuildLicenseMessage(string e)
        {
            string p = GetLicenseDirectory(System.ComponentModel.LicenseManager.CurrentContext);
            return string.Format(Memory.Patching.ProcessPatcher.GetString(3204), p, typeof(ProtectedLicenseProvider).Assembly.GetName().Name + Memory.Patching.ProcessPatcher.GetString(3230) + e);
        }

        internal static string BuildTempPath(string e)
        {
            // This has the same shape as BuildLicenseMessage, but the base folder is the user's
            // temp path instead of the license directory.
            return string.Format(Memory.Patching.ProcessPatcher.GetString(3236), System.IO.Path.GetTempPath(), typeof(ProtectedLicenseProvider).Assembly.GetName().Name + Memory.Patching.ProcessPatcher.GetString(3262) + e);
        }

        internal static string ComputeMd5Hex(string e)
        {
            // Null or empty input returns an empty string instead of the hash of zero bytes.
            if (e == null || e.Length == 0) return string.Empty;
            System.Security.Cryptography.MD5 p = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // Encoding.Default is the system ANSI code page on .NET Framework, so the same text
            // can hash differently on machines with different code pages.
            byte[] q = System.Text.Encoding.Default.GetBytes(e);
            byte[] r = p.ComputeHash(q);
            // BitConverter.ToString gives uppercase hex pairs joined by hyphens, 47 characters for
            // the 16-byte digest. The Replace then strips a fixed substring from that text.
            return BitConverter.ToString(r).Replace(Memory.Patching.ProcessPatcher.GetString(3268), "");
        }

        /// <summary>
        /// The assembly's folder is found in two stages. First the design-time type resolution
        /// service is asked, if the context offers one. Failing that, the path comes from the
        /// assembly's own CodeBase or module name.
        /// </summary>
        internal static string GetLicenseDirectory(System.ComponentModel.LicenseContext e)
        {
            string p = null;
            if (e != null)
            {
                System.ComponentModel.Design.ITypeResolutionService q = (System.ComponentModel.Design.ITypeResolutionService)e.GetService(typeof(System.ComponentModel.Design.ITypeResolutionService));
                // If the context has no ITypeResolutionService, q is null and p stays null, so the
                // fallback below runs.
                if (q != null) p = System.IO.Path.GetDirectoryName(q.GetPathOfAssembly(typeof(ProtectedLicenseProvider).Assembly.GetName()));
            }
            if (p != null)
            {
                return p;
            }
            p = typeof(ProtectedLicenseProvider).Assembly.CodeBase;
            // If CodeBase starts with the fixed prefix, that fixed text is removed to leave a file
            // path. Otherwise the module's fully qualified name is used. Both branches end in
            // GetDirectoryName.
            if (p.StartsWith(Memory.Patching.ProcessPatcher.GetString(3274)) == true)
            {
                p = p.Replace(Memory.Patching.ProcessPatcher.GetString(3294), "");
            }
            else
            {
                p = typeof(ProtectedLicenseProvider).Module.FullyQualifiedName;
            }
            return System.IO.Path.GetDirectoryName(p);
        }

        /// <summary>
        /// Only stateA depends on the seed, and the other three words are the constants Seed1 to
        /// Seed3. The same seed always gives the same sequence. bitMask and bitBuffer are not
        /// reset, so NextBit can still return bits left from an earlier draw.
        /// </summary>
        internal void SetSeed(int seed)
        {
            stateA = (uint)seed;
            stateB = Seed1;
            stateC = Seed2;
            stateD = Seed3;
        }

        internal int NextInt()
        {
            // This is one xorshift128 step with shifts 11, 8 and 19. The four words rotate down,
            // and stateD gets the newly mixed value.
            uint e = stateA ^ (stateA << 11);
            stateA = stateB;
            stateB = stateC;
            stateC = stateD;
            stateD = (stateD ^ (stateD >> 19)) ^ (e ^ (e >> 8));
            // The value is masked to 31 bits. 0x7fffffff is rejected and drawn again, which
            // consumes another step, so results range from 0 to int.MaxValue - 1.
            uint p = stateD & 0x7fffffff;
            if (p == 0x7fffffff) return NextInt();
            return (int)p;
        }

        internal int NextIntUpTo(int maxValue)
        {
            // A negative maxValue throws. A maxValue of 0 always gives 0, because the scaled value
            // is multiplied by zero.
            if (maxValue < 0)
            {
                throw new System.Exception(Memory.Patching.ProcessPatcher.GetString(3314) + maxValue.ToString() + Memory.Patching.ProcessPatcher.GetString(3340));
            }
            uint p = stateA ^ (stateA << 11);
            stateA = stateB;
            stateB = stateC;
            stateC = stateD;
            // This is the same step written inline, so 0x7fffffff is not rejected here. The 31-bit
            // value is scaled by IntToUnitScale and then by maxValue, and the cast to int
            // truncates toward zero.
            return (int)(IntToUnitScale * (int.MaxValue & (int)(stateD = (stateD ^ (stateD >> 19)) ^ (p ^ (p >> 8)))) * maxValue);
        }

        /// <summary>
        /// Any result outside [minValue, maxValue] is replaced by maxValue.
        /// </summary>
        internal int NextIntInRange(int minValue, int maxValue)
        {
            int q = NextIntRangeCore(minValue, maxValue);
            return (q < minValue || q > maxValue) ? maxValue : q;
        }

        /// <summary>
        /// If minValue &gt; maxValue it throws. When maxValue - minValue overflows int, the difference
        /// is taken in long and the full 32-bit draw is used. For example, minValue = int.MinValue
        /// and maxValue = int.MaxValue gives r = -1, which takes that branch.
        /// </summary>
        private int NextIntRangeCore(int minValue, int maxValue)
        {
            if (minValue > maxValue)
            {
                throw new System.Exception(Memory.Patching.ProcessPatcher.GetString(3392));
            }
            uint q = stateA ^ (stateA << 11);
            stateA = stateB;
            stateB = stateC;
            stateC = stateD;
            // Example: minValue -10 and maxValue 20 give r = 30. The 31-bit draw is scaled by
            // IntToUnitScale times 30, truncated, and -10 is added.
            int r = maxValue - minValue;
            // Both branches advance the state once. The overflow branch scales the full 32-bit
            // value by RandomScaleHigh. The normal branch masks the value to 31 bits first.
            return (r < 0) ? (minValue + (int)(RandomScaleHigh * (stateD = (stateD ^ (stateD >> 19)) ^ (q ^ (q >> 8))) * ((long)maxValue - (long)minValue))) : (minValue + (int)(IntToUnitScale * (int.MaxValue & (int)(stateD = (stateD ^ (stateD >> 19)) ^ (q ^ (q >> 8)))) * r));
        }

        internal double NextDouble()
        {
            uint e = stateA ^ (stateA << 11);
            stateA = stateB;
            stateB = stateC;
            stateC = stateD;
            // This is the same 31-bit draw as NextNonNegativeInt, multiplied by IntToUnitScale
            // instead of being returned as an int.
            return IntToUnitScale * (int.MaxValue & (int)(stateD = (stateD ^ (stateD >> 19)) ^ (e ^ (e >> 8))));
        }

        /// <summary>
        /// The state is copied into locals, and each step writes four bytes of s, lowest byte
        /// first. The state fields are updated once at the end. A null buffer throws at Length.
        /// </summary>
        internal void FillRandomBytes(byte[] buffer)
        {
            uint p = stateA;
            uint q = stateB;
            uint r = stateC;
            uint s = stateD;
            int t = 0;
            uint u;
            // v = Length - 3 lets the loop run only while four bytes still fit. Example: length 10
            // gives v = 7, so the loop fills bytes 0 to 7 and stops at t = 8.
            int v = buffer.Length - 3;
            while (t < v)
            {
                u = p ^ (p << 11);
                p = q;
                q = r;
                r = s;
                s = (s ^ (s >> 19)) ^ (u ^ (u >> 8));
                buffer[t++] = (byte)s;
                buffer[t++] = (byte)(s >> 8);
                buffer[t++] = (byte)(s >> 16);
                buffer[t++] = (byte)(s >> 24);
            }

            // The last one to three bytes come from one more step, and the unused high bytes of s
            // are dropped. In the length 10 example, bytes 8 and 9 are the low two bytes of a
            // third step. An empty buffer skips both the loop and this tail, so the state is
            // unchanged.
            if (t < buffer.Length)
            {
                u = p ^ (p << 11);
                p = q;
                q = r;
                r = s;
                s = (s ^ (s >> 19)) ^ (u ^ (u >> 8));
                buffer[t++] = (byte)s;
                if (t < buffer.Length)
                {
                    buffer[t++] = (byte)(s >> 8);
                    if (t < buffer.Length)
                    {
                        buffer[t++] = (byte)(s >> 16);
                        if (t < buffer.Length)
                        {
                            buffer[t] = (byte)(s >> 24);
                        }
                    }
                }
            }
            // Writing the locals back means later draws continue after the steps used for these
            // bytes. Each call uses one step per started group of four bytes.
            stateA = p;
            stateB = q;
            stateC = r;
            stateD = s;
        }

        internal uint NextUInt()
        {
            uint e = stateA ^ (stateA << 11);
            stateA = stateB;
            stateB = stateC;
            stateC = stateD;
            // All 32 bits of the new stateD are returned with no masking.
            return stateD = (stateD ^ (stateD >> 19)) ^ (e ^ (e >> 8));
        }

        internal int NextNonNegativeInt()
        {
            uint e = stateA ^ (stateA << 11);
            stateA = stateB;
            stateB = stateC;
            stateC = stateD;
            // This is masked to 31 bits like NextInt, but with no rejection, so int.MaxValue can
            // be returned here.
            return int.MaxValue & (int)(stateD = (stateD ^ (stateD >> 19)) ^ (e ^ (e >> 8)));
        }

        internal bool NextBit()
        {
            // A mask of 1 means the last bit of the buffer has been used. A fresh 32-bit value is
            // drawn and the mask is reset to TopBit.
            if (bitMask == 1)
            {
                uint e = stateA ^ (stateA << 11);
                stateA = stateB;
                stateB = stateC;
                stateC = stateD;
                bitBuffer = stateD = (stateD ^ (stateD >> 19)) ^ (e ^ (e >> 8));
                bitMask = TopBit;
                // The result is true when the tested bit is zero, not when it is set.
                return (bitBuffer & bitMask) == 0;
            }
            // Each call shifts the mask right one place, so one draw serves every bit from TopBit
            // down to bit 0.
            return (bitBuffer & (bitMask >>= 1)) == 0;
        }

        private void PlaceholderHook()
        {
        }

        /// <summary>
        /// The value is chosen by the requested type. Attribute types read the first attribute of
        /// that type on the assembly. System.Version reads the assembly name's version and removes
        /// two fixed substrings. GuidAttribute returns the assembly's simple name, not a GUID. A
        /// missing attribute makes [0] throw, which the catch turns into "", and an unlisted type
        /// also returns "".
        /// </summary>
        private string GetAssemblyAttributeValue(System.Reflection.Assembly e, System.Type p)
        {
            try
            {
                if (p == typeof(System.Reflection.AssemblyCompanyAttribute))
                {
                    System.Reflection.AssemblyCompanyAttribute q = (System.Reflection.AssemblyCompanyAttribute)e.GetCustomAttributes(p, false)[0];
                    return q.Company.ToString();
                }
                else if (p == typeof(System.Reflection.AssemblyCopyrightAttribute))
                {
                    System.Reflection.AssemblyCopyrightAttribute r = (System.Reflection.AssemblyCopyrightAttribute)e.GetCustomAttributes(p, false)[0];
                    return r.Copyright.ToString();
                }
                else if (p == typeof(System.Reflection.AssemblyDescriptionAttribute))
                {
                    System.Reflection.AssemblyDescriptionAttribute s = (System.Reflection.AssemblyDescriptionAttribute)e.GetCustomAttributes(p, false)[0];
                    return s.Description.ToString();
                }
                else if (p == typeof(System.Reflection.AssemblyProductAttribute))
                {
                    System.Reflection.AssemblyProductAttribute t = (System.Reflection.AssemblyProductAttribute)e.GetCustomAttributes(p, false)[0];
                    return t.Product.ToString();
                }
                else if (p == typeof(System.Reflection.AssemblyTitleAttribute))
                {
                    System.Reflection.AssemblyTitleAttribute u = (System.Reflection.AssemblyTitleAttribute)e.GetCustomAttributes(p, false)[0];
                    return u.Title.ToString();
                }
                else if (p == typeof(System.Reflection.AssemblyTrademarkAttribute))
                {
                    System.Reflection.AssemblyTrademarkAttribute v = (System.Reflection.AssemblyTrademarkAttribute)e.GetCustomAttributes(p, false)[0];
                    return v.Trademark.ToString();
                }
                else if (p == typeof(System.Version))
                {
                    System.Version w = e.GetName().Version;
                    return w.ToString().Replace(Memory.Patching.ProcessPatcher.GetString(4610), "").Replace(Memory.Patching.ProcessPatcher.GetString(4618), "");
                }
                else if (p == typeof(System.Runtime.InteropServices.GuidAttribute))
                {
                    return e.GetName().Name;
                }
            }
            catch
            {
                return "";
            }
            return "";
        }

        /// <summary>
        /// Every assembly loaded in the current AppDomain is checked with the same type dispatch as
        /// GetAssemblyAttributeValue. Strings are compared case-sensitively. The first match
        /// returns true.
        /// </summary>
        private bool AnyLoadedAssemblyMatches(System.Type e, string p)
        {
            foreach (Assembly q in System.AppDomain.CurrentDomain.GetAssemblies())
            {
                try
                {
                    if (e == typeof(System.Reflection.AssemblyCompanyAttribute))
                    {
                        System.Reflection.AssemblyCompanyAttribute r = (System.Reflection.AssemblyCompanyAttribute)q.GetCustomAttributes(e, false)[0];
                        if (r.Company.ToString() == p) return true;
                    }
                    else if (e == typeof(System.Reflection.AssemblyCopyrightAttribute))
                    {
                        System.Reflection.AssemblyCopyrightAttribute s = (System.Reflection.AssemblyCopyrightAttribute)q.GetCustomAttributes(e, false)[0];
                        if (s.Copyright.ToString() == p) return true;
                    }
                    else if (e == typeof(System.Reflection.AssemblyDescriptionAttribute))
                    {
                        System.Reflection.AssemblyDescriptionAttribute t = (System.Reflection.AssemblyDescriptionAttribute)q.GetCustomAttributes(e, false)[0];
                        if (t.Description.ToString() == p) return true;
                    }
                    else if (e == typeof(System.Reflection.AssemblyProductAttribute))
                    {
                        System.Reflection.AssemblyProductAttribute u = (System.Reflection.AssemblyProductAttribute)q.GetCustomAttributes(e, false)[0];
                        if (u.Product.ToString() == p) return true;
                    }
                    else if (e == typeof(System.Reflection.AssemblyTitleAttribute))
                    {
                        System.Reflection.AssemblyTitleAttribute v = (System.Reflection.AssemblyTitleAttribute)q.GetCustomAttributes(e, false)[0];
                        if (v.Title.ToString() == p) return true;
                    }
                    else if (e == typeof(System.Reflection.AssemblyTrademarkAttribute))
                    {
                        System.Reflection.AssemblyTrademarkAttribute w = (System.Reflection.AssemblyTrademarkAttribute)q.GetCustomAttributes(e, false)[0];
                        if (w.Trademark.ToString() == p) return true;
                    }
                    else if (e == typeof(System.Version))
                    {
                        System.Version x = q.GetName().Version;
                        // The same two fixed substrings are removed from both the assembly version
                        // text and p before they are compared.
                        if (x.ToString().Replace(Memory.Patching.ProcessPatcher.GetString(4624), "").Replace(Memory.Patching.ProcessPatcher.GetString(4632), "") == p.Replace(Memory.Patching.ProcessPatcher.GetString(4638), "").Replace(Memory.Patching.ProcessPatcher.GetString(4646), "")) return true;
                    }
                    else if (e == typeof(System.Runtime.InteropServices.GuidAttribute))
                    {
                        // This compares the assembly's simple name, not a GUID value.
                        if (q.GetName().Name.ToString() == p) return true;
                    }
                }
                catch
                {
                }
            }
            return false;
        }

        /// <summary>
        /// Win32Windows, the 9x family, returns true. On Win32NT, only version 5.1 returns true. NT
        /// 4, 5.0, 5.2 and 6 or later fall through to false, as does every other platform. Example:
        /// version 6.1 matches neither NT branch and returns false.
        /// </summary>
        internal static bool IsLegacyWindows()
        {
            System.OperatingSystem e = System.Environment.OSVersion;
            if (e.Platform == System.PlatformID.Win32Windows) return true;
            else if (e.Platform == System.PlatformID.Win32NT)
            {
                if (e.Version.Major == 4) return false;
                else if (e.Version.Major == 5)
                {
                    if (e.Version.Minor != 1) return false;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The message goes to the first handler that works. First choice is a type in this
        /// assembly carrying an attribute with the given full type name. Next is a Windows Forms
        /// message box. Last is WriteDiagnostic. The outer catch means this method never throws.
        /// </summary>
        internal static void ShowMessage(string message)
        {
            try
            {
                try
                {
                    Type[] types = typeof(ProtectedLicenseProvider).Assembly.GetTypes();
                    for (int i = 0; i < types.Length; i++)
                    {
                        object[] oarr_att = types[i].GetCustomAttributes(false);
                        foreach(object oi_att in oarr_att)
                        {
                            // The attribute is matched by its type's full name as text, not by
                            // type identity.
                            if(oi_att.GetType().FullName == "eHkrwM33XvLxSZlkBN.eEdsAcoPLWB8ZDeaVV")
                            {
                                // A null target with InvokeMethod calls a static member, looked up
                                // by a fixed name, with the message as its only argument.
                                types[i].InvokeMember(
                                    Memory.Patching.ProcessPatcher.GetString(4652),
                                    System.Reflection.BindingFlags.InvokeMethod,
                                    null,
                                    null,
                                    new object[] { message });

                                return;
                            }
                        }
                    }
                }
                catch
                {
                }

                try
                {
                    // This is reached if no marked type was found or the lookup or invoke threw,
                    // for example when GetTypes fails to load a type.
                    System.Windows.Forms.MessageBox.Show(message);
                }
                catch
                {
                    WriteDiagnostic(Memory.Patching.ProcessPatcher.GetString(4678) + message + Memory.Patching.ProcessPatcher.GetString(4758));
                }
            }
            catch
            {
            }
        }

        internal static void WriteDiagnostic(string e)
        {

        }

        /// <summary>
        /// The location is cached in cachedEntryLocation after the first success. A failure returns
        /// "" and is not cached, so the next call tries again.
        /// </summary>
        private static string GetEntryLocation()
        {
            try
            {
                if (cachedEntryLocation == null)
                {
                    Assembly a = Assembly.GetEntryAssembly();
                    if (a == null)
                    {
                        try
                        {
                            StringBuilder sb = new StringBuilder(MAX_PATH);
                            // With a zero module handle, GetModuleFileName returns the path of the
                            // current process's executable. That path is used when there is no
                            // managed entry assembly.
                            GetModuleFileName(IntPtr.Zero, sb, sb.Capacity);
                            cachedEntryLocation = System.IO.Path.GetFullPath(sb.ToString());
                        }
                        catch
                        {
                            string fname = a.EscapedCodeBase;
                            Uri uri = new Uri(fname);
                            if (uri.Scheme == Memory.Patching.ProcessPatcher.GetString(4788))
                            {
                                cachedEntryLocation = UriToLocalPath(fname);
                            }
                            else
                            {
                                cachedEntryLocation = uri.ToString();
                            }
                        }
                    }
                    else
                    {
                        string fname = a.EscapedCodeBase;
                        Uri uri = new Uri(fname);
                        // If the code base URI has the fixed scheme, it is turned into a local
                        // path. Otherwise the URI text is kept as is.
                        if (uri.Scheme == Memory.Patching.ProcessPatcher.GetString(4800))
                        {
                            cachedEntryLocation = UriToLocalPath(fname);
                        }
                        else
                        {
                            cachedEntryLocation = uri.ToString();
                        }
                    }
                }
                return cachedEntryLocation;
            }
            catch
            {
                return "";
            }
        }

        internal static string UriToLocalPath(string e)
        {
            Uri p = new Uri(e);
            return p.LocalPath + p.Fragment;
        }

        /// <summary>
        /// There are six slots in the fixed order s, e, p, q, r, t, which is not the parameter
        /// order. They stand for system info, processor, MAC address, baseboard, disk and serial.
        /// An enabled slot takes the MD5 of that identifier's UTF-16 bytes and keeps bytes 3 and
        /// 11, formatted with a fixed format. A disabled slot hashes the string built so far and
        /// keeps a different byte pair. The same flags on the same machine therefore always give
        /// the same string.
        /// </summary>
        internal static string ComputeFingerprint(bool e, bool p, bool q, bool r, bool s, bool t)
        {
            lock (FingerprintLock)
            {
                string u = "";
                System.Security.Cryptography.MD5 v = new System.Security.Cryptography.MD5CryptoServiceProvider();
                if (s == true)
                {
                    byte[] w = v.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetSystemInfoKey()));
                    u = w[3].ToString(Memory.Patching.ProcessPatcher.GetString(4812));
                    u += w[11].ToString(Memory.Patching.ProcessPatcher.GetString(4820)) + Memory.Patching.ProcessPatcher.GetString(4828);
                }
                else
                {
                    // With s off, the string starts from fixed text, so the slots that follow hash
                    // that text instead of system info.
                    u = Memory.Patching.ProcessPatcher.GetString(4834);
                }

                if (e == true)
                {
                    byte[] x = v.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetProcessorId()));
                    u += x[3].ToString(Memory.Patching.ProcessPatcher.GetString(4848));
                    u += x[11].ToString(Memory.Patching.ProcessPatcher.GetString(4856)) + Memory.Patching.ProcessPatcher.GetString(4864);
                }
                else
                {
                    // Example: with e off, the MD5 of the current u supplies bytes 6 and 7. This
                    // piece therefore depends on everything built before it.
                    byte[] y = v.ComputeHash(System.Text.Encoding.Unicode.GetBytes(u));
                    u += y[6].ToString(Memory.Patching.ProcessPatcher.GetString(4870));
                    u += y[7].ToString(Memory.Patching.ProcessPatcher.GetString(4878)) + Memory.Patching.ProcessPatcher.GetString(4886);
                }
                if (p == true)
                {
                    byte[] z = v.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetMacAddress()));
                    u += z[3].ToString(Memory.Patching.ProcessPatcher.GetString(4892));
                    u += z[11].ToString(Memory.Patching.ProcessPatcher.GetString(4900)) + Memory.Patching.ProcessPatcher.GetString(4908);
                }
                else
                {
                    byte[] aa = v.ComputeHash(System.Text.Encoding.Unicode.GetBytes(u));
                    u += aa[15].ToString(Memory.Patching.ProcessPatcher.GetString(4914));
                    u += aa[7].ToString(Memory.Patching.ProcessPatcher.GetString(4922)) + Memory.Patching.ProcessPatcher.GetString(4930);
                }
                if (q == true)
                {
                    byte[] ab = v.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetBaseBoardInfo()));
                    u += ab[3].ToString(Memory.Patching.ProcessPatcher.GetString(4936));
                    u += ab[11].ToString(Memory.Patching.ProcessPatcher.GetString(4944)) + Memory.Patching.ProcessPatcher.GetString(4952);
                }
                else
                {
                    byte[] ac = v.ComputeHash(System.Text.Encoding.Unicode.GetBytes(u));
                    u += ac[2].ToString(Memory.Patching.ProcessPatcher.GetString(4958));
                    u += ac[14].ToString(Memory.Patching.ProcessPatcher.GetString(4966)) + Memory.Patching.ProcessPatcher.GetString(4974);
                }
                if (r == true)
                {
                    byte[] ad = v.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetDiskDeviceName()));
                    u += ad[3].ToString(Memory.Patching.ProcessPatcher.GetString(4980));
                    u += ad[11].ToString(Memory.Patching.ProcessPatcher.GetString(4988)) + Memory.Patching.ProcessPatcher.GetString(4996);
                }
                else
                {
                    byte[] ae = v.ComputeHash(System.Text.Encoding.Unicode.GetBytes(u));
                    u += ae[1].ToString(Memory.Patching.ProcessPatcher.GetString(5002));
                    u += ae[9].ToString(Memory.Patching.ProcessPatcher.GetString(5010)) + Memory.Patching.ProcessPatcher.GetString(5018);
                }

                // The last slot adds its two formatted bytes with no separator after them. Each of
                // the first five pieces ends with a separator.
                if (t == true)
                {
                    byte[] af = v.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetSystemSerial()));
                    u += af[3].ToString(Memory.Patching.ProcessPatcher.GetString(5024));
                    u += af[11].ToString(Memory.Patching.ProcessPatcher.GetString(5032));
                }
                else
                {
                    byte[] ag = v.ComputeHash(System.Text.Encoding.Unicode.GetBytes(u));
                    u += ag[6].ToString(Memory.Patching.ProcessPatcher.GetString(5040));
                    u += ag[8].ToString(Memory.Patching.ProcessPatcher.GetString(5048));
                }

                return u;
            }
        }
    }
}
