/*
 * Gathers thin static wrappers, each of which casts its object-typed arguments to the expected
 * type and makes one library, license-host or helper call, so callers can send every operation
 * through a uniform signature. Every wrapper except the four constant predicates is marked
 * NoInlining, so the JIT keeps each one as its own call frame. The wrappers hold no state and
 * enforce no call order; any order comes from callers. For example, a CryptoStream must be flushed
 * before the bytes of its backing MemoryStream are read. A wrong argument type fails with
 * InvalidCastException at the cast inside the wrapper.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using IntelliLock.Licensing;
using eBTSg4ZPDj2ZXwBF0H;
using eWn0Oqk3OuTagqo6ml;

namespace LicenseTables
{
	internal partial class ProtectedLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// ToArray copies the whole buffer from offset zero no matter where Position is, and it
		/// still works after the stream has been closed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object MemoryStreamToArray(object e)
		{
			return ((MemoryStream)e).ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToBase64Text(object e)
		{
			return Convert.ToBase64String((byte[])e);
		}

		/// <summary>
		/// Throws FormatException when the text length or padding is not valid Base64, so callers
		/// passing untrusted text must expect that.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FromBase64Text(object e)
		{
			return Convert.FromBase64String((string)e);
		}

		/// <summary>
		/// The key and IV arrays must match the sizes the algorithm accepts, or the call throws
		/// CryptographicException. The transform uses the algorithm's Mode and Padding as they are
		/// at the moment of this call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDecryptorFor(object e, object p, object q)
		{
			return ((SymmetricAlgorithm)e).CreateDecryptor((byte[])p, (byte[])q);
		}

		/// <summary>
		/// Decodes exactly r bytes starting at index q. An offset or count that runs past the array
		/// end throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DecodeBytes(object e, object p, int q, int r)
		{
			return ((System.Text.Encoding)e).GetString((byte[])p, q, r);
		}

		/// <summary>
		/// The string overload of IndexOf compares under the current culture and returns -1 when
		/// there is no match. It returns 0 for an empty search string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int IndexOfText(object e, object p)
		{
			return ((string)e).IndexOf((string)p);
		}

		/// <summary>
		/// Closing the reader also closes the stream beneath it unless the reader was created to
		/// leave that stream open.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseReader(object e)
		{
			((BinaryReader)e).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ValidateBlock(object e, object p)
		{
			return ((KeyValidator)e).Validate((byte[])p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool VerifyBlock(object e, object p)
		{
			return ((KeyValidator)e).Verify((byte[])p);
		}

		/// <summary>
		/// Reads four bytes as a little-endian integer and advances the stream by four. It throws
		/// EndOfStreamException if fewer bytes remain.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ReadInt32Value(object e)
		{
			return ((BinaryReader)e).ReadInt32();
		}

		/// <summary>
		/// The indexer adds the key or overwrites its existing value. AddSortedItem instead throws
		/// ArgumentException on a duplicate key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSortedItem(object e, object p, object q)
		{
			((SortedList)e)[p] = q;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentLicense()
		{
			return LicenseStore.GetLicense();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLicenseLocation(object e, LicenseLocation p)
		{
			((LicenseHost)e).SetLocation(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLicenseStatus(object e, LicenseStatus p)
		{
			((LicenseHost)e).SetStatus(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStatusChecked(object e, LicenseStatus p)
		{
			((LicenseHost)e).SetCheckedStatus(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStatusFinal(object e, LicenseStatus p)
		{
			((LicenseHost)e).SetFinalStatus(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static LicenseUsageMode GetUsageMode(object e)
		{
			return ((LicenseContext)e).UsageMode;
		}

		/// <summary>
		/// The base LicenseContext returns null here, so a null result means no key was saved for
		/// that type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSavedKey(object e, Type p, object q)
		{
			return ((LicenseContext)e).GetSavedLicenseKey(p, (Assembly)q);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentDomain()
		{
			return AppDomain.CurrentDomain;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDomainAssemblies(object e)
		{
			return ((AppDomain)e).GetAssemblies();
		}

		/// <summary>
		/// Does nothing beyond the string cast and the forward to ComputeMd5Hex.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadFileValue(object e)
		{
			return ComputeMd5Hex((string)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ComputeHashValue(object e)
		{
			return BuildLicenseMessage((string)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ValidateTextValue(object e)
		{
			return CheckText((string)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSavedKey(object e, Type p, object q)
		{
			((LicenseContext)e).SetSavedLicenseKey(p, (string)q);
		}

		/// <summary>
		/// p is the start index and q is the length. For example, "ABCDEF" with 2 and 3 gives
		/// "CDE". Throws ArgumentOutOfRangeException when p + q exceeds the length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SubstringText(object e, int p, int q)
		{
			return ((string)e).Substring(p, q);
		}

		/// <summary>
		/// Uses ordinal value equality, so two nulls compare equal and null against "" is unequal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool NotEqualsText(object e, object p)
		{
			return (string)e != (string)p;
		}

		/// <summary>
		/// Passes the six flags to ComputeFingerprint in the same positional order, so swapping
		/// arguments at a call site silently changes the result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CombineFlags(bool e, bool p, bool q, bool r, bool s, bool t)
		{
			return ComputeFingerprint(e, p, q, r, s, t);
		}

		/// <summary>
		/// Hashtable enumeration order is unspecified. Changing the table while enumerating
		/// invalidates the enumerator.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHashtableEnumerator(object e)
		{
			return ((Hashtable)e).GetEnumerator();
		}

		/// <summary>
		/// Key and Value are valid only after MoveNextEntry has returned true. Reading them before
		/// the first MoveNext or after it returns false throws InvalidOperationException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEntryKey(object e)
		{
			return ((IDictionaryEnumerator)e).Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEntryValue(object e)
		{
			return ((IDictionaryEnumerator)e).Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveNextEntry(object e)
		{
			return ((IEnumerator)e).MoveNext();
		}

		/// <summary>
		/// Overwrites every element of the array. An empty array is left as is.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FillRandomBytes(object e, object p)
		{
			((Random)e).NextBytes((byte[])p);
		}

		/// <summary>
		/// Arguments are source, source index, destination, destination index and element count.
		/// Overlapping ranges within one array are copied as if through a temporary buffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CopyArray(object e, int p, object q, int r, int s)
		{
			Array.Copy((Array)e, p, (Array)q, r, s);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TransformBlock(object e, object p)
		{
			return ((BlockTransform)e).Transform((byte[])p);
		}

		/// <summary>
		/// Encodes q bytes starting at index p. For example, 3 bytes give 4 characters and 4 bytes
		/// give 8 characters with "==" padding.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToBase64Segment(object e, int p, int q)
		{
			return Convert.ToBase64String((byte[])e, p, q);
		}

		/// <summary>
		/// GetCallingAssembly reports the assembly of the method that called this wrapper.
		/// NoInlining keeps that frame in place; if the wrapper were inlined, the result would
		/// shift one frame further up the stack.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCallingAssembly()
		{
			return Assembly.GetCallingAssembly();
		}

		/// <summary>
		/// Returns the zero-based index at which the item was appended, which equals the previous
		/// Count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddToList(object e, object p)
		{
			return ((ArrayList)e).Add(p);
		}

		/// <summary>
		/// Can return null when the process was started by unmanaged code rather than a managed
		/// entry point.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEntryAssembly()
		{
			return Assembly.GetEntryAssembly();
		}

		/// <summary>
		/// Always yields the assembly that contains this wrapper, whichever caller invokes it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExecutingAssembly()
		{
			return Assembly.GetExecutingAssembly();
		}

		/// <summary>
		/// Replaces every ordinal occurrence of p. A null q removes the occurrences, and an empty p
		/// throws ArgumentException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceText(object e, object p, object q)
		{
			return ((string)e).Replace((string)p, (string)q);
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException for a negative p or a p at or beyond GetListCount.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListItem(object e, int p)
		{
			return ((ArrayList)e)[p];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceNames(object e)
		{
			return ((Assembly)e).GetManifestResourceNames();
		}

		/// <summary>
		/// Uses the current culture, so results can differ between machines for some letters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToUpperText(object e)
		{
			return ((string)e).ToUpper();
		}

		/// <summary>
		/// May return fewer than r bytes even before the end of the stream, and returns 0 at the
		/// end. A caller needing exactly r bytes must loop until the total is reached or 0 comes
		/// back.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ReadStreamBytes(object e, object p, int q, int r)
		{
			return ((Stream)e).Read((byte[])p, q, r);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetListCount(object e)
		{
			return ((ArrayList)e).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDefaultContext()
		{
			return GetEntryLocation();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBaseDirectory(object e)
		{
			return ((AppDomain)e).BaseDirectory;
		}

		/// <summary>
		/// Returns false rather than throwing for null, malformed or inaccessible paths.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DirectoryExists(object e)
		{
			return Directory.Exists((string)e);
		}

		/// <summary>
		/// Searches linearly using Equals and returns -1 when the item is absent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int IndexOfItem(object e, object p)
		{
			return ((ArrayList)e).IndexOf(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSetupInformation(object e)
		{
			return ((AppDomain)e).SetupInformation;
		}

		/// <summary>
		/// Null when the domain was set up without a private probing path.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPrivateBinPath(object e)
		{
			return ((AppDomainSetup)e).PrivateBinPath;
		}

		/// <summary>
		/// Returns null for a name that has not been set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDomainData(object e, object p)
		{
			return ((AppDomain)e).GetData((string)p);
		}

		/// <summary>
		/// The pattern accepts * and ? wildcards. A missing directory throws
		/// DirectoryNotFoundException, which DirectoryExists can test for first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFilesMatching(object e, object p)
		{
			return Directory.GetFiles((string)e, (string)p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentLicenseContext()
		{
			return LicenseManager.CurrentContext;
		}

		/// <summary>
		/// Reads the mode from LicenseManager's current context, so it matches GetUsageMode applied
		/// to GetCurrentLicenseContext.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static LicenseUsageMode GetLicenseUsageMode()
		{
			return LicenseManager.UsageMode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLicenseBytes(object e)
		{
			LicenseStore.SetLicenseData((byte[])e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentProcess2()
		{
			return Process.GetCurrentProcess();
		}

		/// <summary>
		/// Returns IntPtr.Zero when the process has no main window, for example a console or
		/// service process.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IntPtr GetMainWindowHandle(object e)
		{
			return ((Process)e).MainWindowHandle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowMessageText(object e)
		{
			ShowMessage((string)e);
		}

		/// <summary>
		/// Local time, which can jump when the clock or daylight-saving offset changes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetNow()
		{
			return DateTime.Now;
		}

		/// <summary>
		/// Each LicenseHost wrapper from here on passes its value or result through unchanged and
		/// adds only the cast of e.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static LicenseLocation GetLicenseLocation(object e)
		{
			return ((LicenseHost)e).GetLocation();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static LicenseStatus GetLicenseStatus(object e)
		{
			return ((LicenseHost)e).GetStatus();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetActivated(object e, bool p)
		{
			((LicenseHost)e).SetActivated(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEnabled(object e, bool p)
		{
			((LicenseHost)e).SetEnabled(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRetryCount(object e, int p)
		{
			((LicenseHost)e).SetRetryCount(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDayCount(object e, int p)
		{
			((LicenseHost)e).SetDayCount(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTrialMode(object e, bool p)
		{
			((LicenseHost)e).SetTrialMode(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetExpiryDate(object e, DateTime p)
		{
			((LicenseHost)e).SetExpiryDate(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRegistered(object e, bool p)
		{
			((LicenseHost)e).SetRegistered(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetUsageCount(object e, int p)
		{
			((LicenseHost)e).SetUsageCount(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMaxUsers(object e, int p)
		{
			((LicenseHost)e).SetMaxUsers(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetOfflineAllowed(object e, bool p)
		{
			((LicenseHost)e).SetOfflineAllowed(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGracePeriod(object e, int p)
		{
			((LicenseHost)e).SetGracePeriod(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLevel(object e, int p)
		{
			((LicenseHost)e).SetLevel(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetShowNag(object e, bool p)
		{
			((LicenseHost)e).SetShowNag(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTimeout(object e, int p)
		{
			((LicenseHost)e).SetTimeout(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSilent(object e, bool p)
		{
			((LicenseHost)e).SetSilent(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPort(object e, int p)
		{
			((LicenseHost)e).SetPort(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProductCode(object e)
		{
			return ((LicenseHost)e).GetProductCode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearSortedList(object e)
		{
			((SortedList)e).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddSortedItem(object e, object p, object q)
		{
			((SortedList)e).Add(p, q);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLogging(object e, bool p)
		{
			((LicenseHost)e).SetLogging(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProductName(object e, object p)
		{
			((LicenseHost)e).SetProductName((string)p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProductKey(object e, object p)
		{
			((LicenseHost)e).SetProductKey((string)p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAutoRenew(object e, bool p)
		{
			((LicenseHost)e).SetAutoRenew(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetReadOnly(object e, bool p)
		{
			((LicenseHost)e).SetReadOnly(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHidden(object e, bool p)
		{
			((LicenseHost)e).SetHidden(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWarned(object e, bool p)
		{
			((LicenseHost)e).SetWarned(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetChecked(object e, bool p)
		{
			((LicenseHost)e).SetChecked(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetVerified(object e, bool p)
		{
			((LicenseHost)e).SetVerified(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLocked(object e, bool p)
		{
			((LicenseHost)e).SetLocked(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAttempts(object e, int p)
		{
			((LicenseHost)e).SetAttempts(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStrict(object e, bool p)
		{
			((LicenseHost)e).SetStrict(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CompleteTransformA(object e)
		{
			((BlockProcessorA)e).Complete();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CompleteTransformB(object e)
		{
			((BlockProcessorB)e).Complete();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CompleteTransformC(object e)
		{
			((BlockProcessorC)e).Complete();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CompleteTransformD(object e)
		{
			((BlockProcessorD)e).Complete();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProcessName(object e)
		{
			return ((Process)e).ProcessName;
		}

		/// <summary>
		/// Returns an empty array when no running process has that name. The name is given without
		/// the ".exe" extension.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProcessesByName(object e)
		{
			return Process.GetProcessesByName((string)e);
		}

		/// <summary>
		/// Math.Abs throws OverflowException for int.MinValue, because its positive value does not
		/// fit in an int.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetAbsoluteValue(int e)
		{
			return Math.Abs(e);
		}

		/// <summary>
		/// Returns a negative number, zero or a positive number. Like the &gt;= operator below, it
		/// compares only ticks and ignores DateTimeKind.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareDates(DateTime e, DateTime p)
		{
			return DateTime.Compare(e, p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsDateAfterOrEqual(DateTime e, DateTime p)
		{
			return e >= p;
		}

		/// <summary>
		/// This and the next three methods return constants and, unlike the others, carry no
		/// NoInlining attribute.
		/// </summary>
		internal static bool IsAlwaysTrue()
		{
			return true;
		}

		internal static bool IsAlwaysFalse()
		{
			return false;
		}

		/// <summary>
		/// Must be set before CreateEncryptorFor or CreateDecryptorFor, because each transform
		/// keeps the mode that was in effect when it was created.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCipherMode2(object e, CipherMode p)
		{
			((SymmetricAlgorithm)e).Mode = p;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateEncryptorFor(object e, object p, object q)
		{
			return ((SymmetricAlgorithm)e).CreateEncryptor((byte[])p, (byte[])q);
		}

		/// <summary>
		/// UTF-16 little-endian, where each BMP character takes two bytes, so "AB" becomes 4 bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUnicodeEncoding()
		{
			return System.Text.Encoding.Unicode;
		}

		/// <summary>
		/// GetBytes emits no byte-order mark, so the result is only the encoded characters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EncodeText(object e, object p)
		{
			return ((System.Text.Encoding)e).GetBytes((string)p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteStreamBytes(object e, object p, int q, int r)
		{
			((Stream)e).Write((byte[])p, q, r);
		}

		/// <summary>
		/// Writes the final padded block. Without it the last block is missing from the backing
		/// MemoryStream, and a second call throws NotSupportedException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FlushCryptoStream2(object e)
		{
			((CryptoStream)e).FlushFinalBlock();
		}

		/// <summary>
		/// Same operation as MemoryStreamToArray. Call it after FlushCryptoStream2 so the output
		/// includes the last block.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStreamBytes(object e)
		{
			return ((MemoryStream)e).ToArray();
		}

		/// <summary>
		/// Closing a CryptoStream also closes the stream it wraps by default, so read that
		/// MemoryStream's bytes first or rely on ToArray working after close.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseStream(object e)
		{
			((Stream)e).Close();
		}

		/// <summary>
		/// For example, 16 bytes encode to 24 characters ending in "==".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToBase64Value(object e)
		{
			return Convert.ToBase64String((byte[])e);
		}

		internal static bool IsPermitted()
		{
			return true;
		}

		internal static bool IsDenied()
		{
			return false;
		}
	}
}
