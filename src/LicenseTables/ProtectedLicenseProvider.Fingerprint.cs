using System;
using System.Web;
using System.Text;
using System.Data;
using System.Net.Sockets;
using System.Threading;
using System.Resources;
using System.Reflection.Emit;
using System.ComponentModel;
using Microsoft.Win32;

using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

using System.Data.SqlClient;

using System.Windows.Forms;
using System.Windows;
using System.Management;

using LicenseTables;


namespace LicenseTables
{
    partial class ProtectedLicenseProvider : LicenseProvider
    {
        internal static string BuildFingerprint(bool e, bool p, bool q, bool r, bool s, bool t)
        {
			string result;
        	System.Security.Cryptography.MD5 md5;
        	byte[] systemInfoHash;
        	byte[] processorHash;
        	byte[] processorFallbackHash;
        	byte[] macHash;
        	byte[] macFallbackHash;
        	byte[] baseBoardHash;
        	byte[] baseBoardFallbackHash;
        	byte[] diskHash;
        	byte[] diskFallbackHash;
        	byte[] serialHash;
        	object lockObject;
        	System.Threading.Monitor.Enter(lockObject = FingerprintLock);
        	try
        	{
        		string fingerprint = "";
        		md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        		if (s)
        		{
        			systemInfoHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetSystemInfoKey()));
        			fingerprint = systemInfoHash[3].ToString(Memory.Patching.ProcessPatcher.DecodeString(5056));
        			fingerprint = fingerprint + systemInfoHash[11].ToString(Memory.Patching.ProcessPatcher.DecodeString(5064)) + Memory.Patching.ProcessPatcher.DecodeString(5072);
        		}
        		else
        		{
        			fingerprint = Memory.Patching.ProcessPatcher.DecodeString(5078);
        		}
        		if (e)
        		{
        			processorHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetProcessorId()));
        			fingerprint += processorHash[3].ToString(Memory.Patching.ProcessPatcher.DecodeString(5092));
        			fingerprint = fingerprint + processorHash[11].ToString(Memory.Patching.ProcessPatcher.DecodeString(5100)) + Memory.Patching.ProcessPatcher.DecodeString(5108);
        		}
        		else
        		{
        			processorFallbackHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(fingerprint));
        			fingerprint += processorFallbackHash[6].ToString(Memory.Patching.ProcessPatcher.DecodeString(5114));
        			fingerprint = fingerprint + processorFallbackHash[7].ToString(Memory.Patching.ProcessPatcher.DecodeString(5122)) + Memory.Patching.ProcessPatcher.DecodeString(5130);
        		}
        		if (p)
        		{
        			macHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetMacAddress()));
        			fingerprint += macHash[3].ToString(Memory.Patching.ProcessPatcher.DecodeString(5136));
        			fingerprint = fingerprint + macHash[11].ToString(Memory.Patching.ProcessPatcher.DecodeString(5144)) + Memory.Patching.ProcessPatcher.DecodeString(5152);
        		}
        		else
        		{
        			macFallbackHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(fingerprint));
        			fingerprint += macFallbackHash[15].ToString(Memory.Patching.ProcessPatcher.DecodeString(5158));
        			fingerprint = fingerprint + macFallbackHash[7].ToString(Memory.Patching.ProcessPatcher.DecodeString(5166)) + Memory.Patching.ProcessPatcher.DecodeString(5174);
        		}
        		if (q)
        		{
        			baseBoardHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetBaseBoardInfo()));
        			fingerprint += baseBoardHash[3].ToString(Memory.Patching.ProcessPatcher.DecodeString(5180));
        			fingerprint = fingerprint + baseBoardHash[11].ToString(Memory.Patching.ProcessPatcher.DecodeString(5188)) + Memory.Patching.ProcessPatcher.DecodeString(5196);
        		}
        		else
        		{
        			baseBoardFallbackHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(fingerprint));
        			fingerprint += baseBoardFallbackHash[2].ToString(Memory.Patching.ProcessPatcher.DecodeString(5202));
        			fingerprint = fingerprint + baseBoardFallbackHash[14].ToString(Memory.Patching.ProcessPatcher.DecodeString(5210)) + Memory.Patching.ProcessPatcher.DecodeString(5218);
        		}
        		if (r)
        		{
        			diskHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetPhysicalDiskSerial()));
        			fingerprint += diskHash[3].ToString(Memory.Patching.ProcessPatcher.DecodeString(5224));
        			fingerprint = fingerprint + diskHash[11].ToString(Memory.Patching.ProcessPatcher.DecodeString(5232)) + Memory.Patching.ProcessPatcher.DecodeString(5240);
        		}
        		else
        		{
        			diskFallbackHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(fingerprint));
        			fingerprint += diskFallbackHash[1].ToString(Memory.Patching.ProcessPatcher.DecodeString(5246));
        			fingerprint = fingerprint + diskFallbackHash[9].ToString(Memory.Patching.ProcessPatcher.DecodeString(5254)) + Memory.Patching.ProcessPatcher.DecodeString(5262);
        		}
        		if (t)
        		{
        			serialHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetSystemSerial()));
        			fingerprint += serialHash[3].ToString(Memory.Patching.ProcessPatcher.DecodeString(5268));
        			fingerprint += serialHash[11].ToString(Memory.Patching.ProcessPatcher.DecodeString(5276));
        		}
        		else
        		{
        			serialHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(fingerprint));
        			fingerprint += serialHash[6].ToString(Memory.Patching.ProcessPatcher.DecodeString(5284));
        			fingerprint += serialHash[8].ToString(Memory.Patching.ProcessPatcher.DecodeString(5292));
        		}
        		result = fingerprint;
        	}
        	finally
        	{
        		System.Threading.Monitor.Exit(lockObject);
        	}
        	return result;
        }
    }
}
