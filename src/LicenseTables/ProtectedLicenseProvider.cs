/*
 * Declares the state of a LicenseProvider subclass that design-time tools do not show. Instance
 * fields hold four 32-bit state words and a word-and-mask pair for handing out single bits. Static
 * fields hold locks, key and module byte arrays, and cached identity strings, each paired with a
 * flag. Platform calls cover file reading and writing through kernel32 handles, ending the current
 * process, enabling windows, and reading network adapter data.
 */
namespace LicenseTables {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Text;

    [DesignTimeVisible(false)]
    internal partial class ProtectedLicenseProvider : LicenseProvider {
        /// <summary>
        /// Equals 2^-31, so a non-negative int multiplied by it lands in [0, 1); int.MaxValue, for
        /// example, gives just under 1.
        /// </summary>
        private const double IntToUnitScale = 4.656612873077393E-10;

        /// <summary>
        /// Equals 2^-32, half of IntToUnitScale, so any uint scaled by it also stays below 1.
        /// </summary>
        private const double RandomScaleHigh = 2.3283064365386963E-10;
        
        /// <summary>
        /// First of four 32-bit state words; because they are instance fields, each provider object
        /// carries its own state.
        /// </summary>
        private uint stateA;
        
        private uint stateB;
        
        private uint stateC;
        
        private uint stateD;
        
        private uint bitBuffer;

        /// <summary>
        /// The bit of bitBuffer that NextBit hands out next. It starts at 1 so that the first call
        /// draws a word; each draw restarts it at the top bit, TopBit.
        /// </summary>
        private uint bitMask = 1;

        /// <summary>
        /// Only bit 31 is set, so a mask reset to this value selects the most significant bit of
        /// bitBuffer first.
        /// </summary>
        private const uint TopBit = 0x80000000;

        private const uint Seed1 = 842502087U;

        private const uint Seed2 = 3579807591U;

        private const uint Seed3 = 273326509U;

        private const uint GenericWrite = 1073741824U;

        private const uint GenericRead = 2147483648U;

        private const uint AccessRead = 1U;

        private const uint AccessWrite = 2U;
        
        private const uint ShareRead = 1U;
        
        private const uint ShareWrite = 2U;
        
        private const uint CreateNew = 3U;

        private const uint OpenExisting = 4U;

        [DllImport("user32.dll", EntryPoint="EnableWindow")]
        internal static extern bool EnableWindow(IntPtr hWnd, bool bEnable);

        internal static object LicenseLock = new object();

        internal static object FingerprintLock = new object();

        /// <summary>
        /// Passing IntPtr.Zero as hModule asks for the current process's executable path. The
        /// return value is the number of characters copied, so the StringBuilder needs a capacity
        /// of at least nSize.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint="GetModuleFileName", SetLastError=true)]
        public static extern uint GetModuleFileName([In] IntPtr hModule, [Out] StringBuilder lpFilename, [In, MarshalAs(UnmanagedType.U4)] int nSize);

        [DllImport("kernel32.dll", EntryPoint="TerminateProcess", CharSet=CharSet.Auto, SetLastError=true)]
        internal static extern bool TerminateProcess(IntPtr hProcess, int uExitCode);

        /// <summary>
        /// Returns a pseudo-handle for the calling process, which TerminateProcess accepts and
        /// which needs no CloseHandle.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint="GetCurrentProcess", CharSet=CharSet.Ansi, SetLastError=true)]
        internal static extern IntPtr GetCurrentProcess();

        [DllImport("kernel32", EntryPoint="GetFileSize", SetLastError=true)]
        private static extern uint GetFileSize(uint hFile, IntPtr lpFileSizeHigh);

        [DllImport("kernel32", EntryPoint="ReadFile", SetLastError=true)]
        private static extern uint ReadFile(uint hFile, byte[] lpBuffer, uint nNumberOfBytesToRead, ref uint lpNumberOfBytesRead, IntPtr lpOverlapped);

        /// <summary>
        /// This overload returns the handle as a uint, so it can be passed directly to GetFileSize,
        /// ReadFile, WriteFile and CloseHandle, whose handle parameters are declared as uint here.
        /// </summary>
        [DllImport("kernel32", EntryPoint="CreateFile", SetLastError=true)]
        private static extern uint CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        /// <summary>
        /// A second binding of the same export that returns IntPtr and omits SetLastError, so
        /// Marshal.GetLastWin32Error is not meaningful after calling it.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint="CreateFile")]
        private static extern IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, int dwShareMode, IntPtr lpSecurityAttributes, int dwCreationDisposition, int dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("kernel32.dll", EntryPoint="WriteFile", SetLastError=true)]
        private static extern bool WriteFile(uint hFile, byte[] lpBuffer, uint nNumberOfBytesToWrite, ref uint lpNumberOfBytesWritten, IntPtr lpOverlapped);

        [DllImport("kernel32.dll", EntryPoint="CloseHandle", SetLastError=true)]
        private static extern bool CloseHandle(uint hObject);

        private static SortedList cachedValues;
        
        private static SortedList cachedFlags;
        
        private static bool initialized;

        private static bool checkedOnce;

        internal static byte[] ModuleImageBytes;

        internal static byte[] PrimaryKeyBytes;

        internal static byte[] SecondaryKeyBytes;

        internal static string ProductName;
        
        private static string cachedEntryLocation;

        internal static string LicenseServerUrl;

        internal static string LicenseFilePath;

        private static string cachedMachineId;
        
        private static bool hasMachineId;
        
        private static string cachedUserName;
        
        private static bool hasUserName;
        
        private static string cachedHostName;
        
        private static bool hasHostName;
        
        private static string cachedProductKey;
        
        private static bool hasProductKey;
        
        private static string cachedEdition;

        private static bool hasEdition;

        private static string cachedVersion;

        private static bool hasVersion;

        private static string cachedRegion;

        private static bool hasRegion;

        /// <summary>
        /// Windows fills the caller's buffer with a chain of adapter records. When the buffer is
        /// too small, it writes the required size back through pOutBufLen.
        /// </summary>
        [DllImport("iphlpapi.dll", EntryPoint="GetAdaptersInfo", CharSet=CharSet.Ansi)]
        internal static extern int GetAdaptersInfo(IntPtr pAdapterInfo, ref long pOutBufLen);
    }
}
