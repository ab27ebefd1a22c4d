/*
 * Exercises the licence provider both through the platform's LicenseManager and directly. Every
 * key tried here is refused, and a refusal either throws or gives null, as the caller asks. The
 * tests also check the helpers around the provider: the machine fingerprint, the seeded number
 * generator, the lookups and the assembly attribute reads. Two generators from Seeded with the
 * same seed give the same sequence, so one serves as the expected values for the other.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using LicenseTables;
using Xunit;

namespace TAReports.Tests
{
    [LicenseProvider(typeof(ProtectedLicenseProvider))]
    public class LicensedComponent
    {
    }

    public class LicenseProviderTests
    {
        /// <summary>
        /// Gives Key for any type and assembly, so the test picks the saved key the provider finds
        /// when none is passed in.
        /// </summary>
        private class KeyContext : LicenseContext
        {
            public string Key;

            public override string GetSavedLicenseKey(Type type, Assembly resourceAssembly)
            {
                return Key;
            }
        }

        private static ProtectedLicenseProvider Seeded(int seed)
        {
            ProtectedLicenseProvider generator = new ProtectedLicenseProvider();
            generator.SetSeed(seed);
            return generator;
        }

        [Fact]
        public void LicenseManager_IsRefusedWithAndWithoutExceptions()
        {
            Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(LicensedComponent)));
            // A refusal that threw leaves no licence behind for the next call
            Assert.False(LicenseManager.IsValid(typeof(LicensedComponent)));
        }

        [Fact]
        public void SavedKeysAreRefusedWhetherBase64OrNot()
        {
            // This key fails base64 decoding, which CheckText turns into a refusal instead of an
            // exception, so with allowExceptions false the result is null.
            KeyContext context = new KeyContext { Key = "not base64!" };
            Assert.Null(new ProtectedLicenseProvider().GetLicense(context, typeof(LicensedComponent), null, false));

            // Three bytes make valid base64, so this key gets past decoding to the key check
            // itself; refused there with allowExceptions true, it throws.
            context.Key = Convert.ToBase64String(new byte[] { 1, 2, 3 });
            Assert.Throws<LicenseException>(() => new ProtectedLicenseProvider().GetLicense(context, typeof(LicensedComponent), null, true));
        }

        [Fact]
        public void EnsureLicenseValidated_RefusesOnceThenDoesNothing()
        {
            // The two calls share static state: only the first call in the process throws, and the
            // second must return quietly.
            Assert.Throws<LicenseException>(() => ProtectedLicenseProvider.EnsureLicenseValidated());
            ProtectedLicenseProvider.EnsureLicenseValidated();
        }

        [Fact]
        public void Fingerprint_IsRepeatableDigitsThatFollowItsSources()
        {
            string all = ProtectedLicenseProvider.ComputeFingerprint(true, true, true, true, true, true);

            Assert.Equal(all, ProtectedLicenseProvider.ComputeFingerprint(true, true, true, true, true, true));
            Assert.Matches("^[0-9]{12,36}$", all);
            Assert.NotEqual(all, ProtectedLicenseProvider.ComputeFingerprint(true, true, true, true, false, true));
            Assert.Matches("^[0-9]{12,36}$", ProtectedLicenseProvider.BuildFingerprint(true, true, true, true, true, true));
        }

        [Fact]
        public void Generator_RepeatsForASeedAndKeepsItsRanges()
        {
            // Arguments are evaluated left to right, so every call to draw takes the seven values
            // in the same order and the joined texts compare whole.
            Func<ProtectedLicenseProvider, string> draw = g => string.Join(",", g.NextInt(), g.NextIntUpTo(10),
                g.NextIntInRange(5, 9), g.NextIntInRange(int.MinValue, int.MaxValue), g.NextDouble(), g.NextUInt(), g.NextNonNegativeInt());

            Assert.Equal(draw(Seeded(7)), draw(Seeded(7)));
            Assert.NotEqual(draw(Seeded(7)), draw(Seeded(8)));
            ProtectedLicenseProvider generator = Seeded(1);
            for (int i = 0; i < 200; i++)
            {
                // InRange includes both ends, so 10 and 9 are allowed here, while NextDouble must
                // stay below 1.
                Assert.InRange(generator.NextIntUpTo(10), 0, 10);
                Assert.InRange(generator.NextIntInRange(5, 9), 5, 9);
                Assert.InRange(generator.NextDouble(), 0.0, 0.9999999999);
            }
            // Assert.Throws matches the exact type, so these calls must throw Exception itself,
            // not a subclass.
            Assert.Throws<Exception>(() => generator.NextIntUpTo(-1));
            Assert.Throws<Exception>(() => generator.NextIntInRange(9, 5));
        }

        [Fact]
        public void FillRandomBytes_OnTenBytesUsesThreeWords()
        {
            ProtectedLicenseProvider filler = Seeded(3);
            ProtectedLicenseProvider words = Seeded(3);
            byte[] bytes = new byte[10];

            filler.FillRandomBytes(bytes);

            // Ten bytes take three 32-bit words: bytes 0-3, 4-7 and 8-9, and the last two bytes of
            // the third word are dropped.
            byte[] expected = new byte[12];
            for (int i = 0; i < 3; i++)
                BitConverter.GetBytes(words.NextUInt()).CopyTo(expected, i * 4);
            Assert.Equal(new ArraySegment<byte>(expected, 0, 10), bytes);
            // The dropped bytes are not kept: the filler's next word is the fourth word of its
            // twin.
            Assert.Equal(words.NextUInt(), filler.NextUInt());
        }

        [Fact]
        public void NextBit_HandsOutAWordFromItsTopBit()
        {
            ProtectedLicenseProvider bits = Seeded(5);
            ProtectedLicenseProvider words = Seeded(5);
            uint word = words.NextUInt();

            // Bit i comes from bit 31 - i of the word, and a zero bit gives true; for 0x80000000
            // the first call gives false and the next 31 give true. After 32 calls the next one
            // starts on a fresh word.
            for (int i = 0; i < 32; i++)
                Assert.Equal(((word >> (31 - i)) & 1) == 0, bits.NextBit());
            Assert.Equal((words.NextUInt() & 0x80000000) == 0, bits.NextBit());
        }

        [Fact]
        public void Lookups_GiveWhatTheHiddenStringsAllow()
        {
            Assert.Equal("", ProtectedLicenseProvider.ComputeMd5Hex(null));
            // The separator the hex text drops is a hidden string; empty, it can't be replaced
            Assert.Throws<ArgumentException>(() => ProtectedLicenseProvider.ComputeMd5Hex("abc"));
            Assert.Throws<ArgumentException>(() => ProtectedLicenseProvider.GetLicenseDirectory(null));
            Assert.Equal("", ProtectedLicenseProvider.BuildTempPath("lic"));
            Assert.Equal("/tmp/a#b", ProtectedLicenseProvider.UriToLocalPath("file:///tmp/a#b"));
        }

        [Fact]
        public void AssemblyAttributeChecks()
        {
            ProtectedLicenseProvider provider = new ProtectedLicenseProvider();
            Assembly library = typeof(ProtectedLicenseProvider).Assembly;
            // These are private instance methods found by name; after a rename GetMethod gives
            // null and the call fails with NullReferenceException.
            Func<string, object[], object> call = (name, arguments) => typeof(ProtectedLicenseProvider)
                .GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(provider, arguments);

            Assert.Equal("TAReports", call("GetAssemblyAttributeValue", new object[] { library, typeof(AssemblyProductAttribute) }));
            Assert.Equal("TAReports", call("GetAssemblyAttributeValue", new object[] { library, typeof(GuidAttribute) }));
            Assert.Equal("", call("GetAssemblyAttributeValue", new object[] { library, typeof(AssemblyTrademarkAttribute) }));
            Assert.Equal(true, call("AnyLoadedAssemblyMatches", new object[] { typeof(GuidAttribute), "TAReports" }));
            Assert.Equal(false, call("AnyLoadedAssemblyMatches", new object[] { typeof(AssemblyProductAttribute), "none" }));
        }
    }
}
