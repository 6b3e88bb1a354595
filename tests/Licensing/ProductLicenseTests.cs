using System;
using System.IO;
using System.Text;
using TalveTor.Licensing;
using TalveTor.Licensing.Enums;
using TalveTor.Tests.FtsCommon;
using Xunit;

namespace TalveTor.Tests.Licensing
{
    /// <summary>
    /// The licence check that the program's start relies on. Keys are made only with this test's own private key.
    /// </summary>
    public class ProductLicenseTests : TempFolder
    {
        /// <summary>
        /// Composing and checking both use this key, so keys round-trip with nothing else needed.
        /// </summary>
        const string TestPrivateKey = "test-only-private-key";
        const string TestProductID = "TEST-PRODUCT-01";

        string SaveLicense(string productID, string key)
        {
            var license = new ProductLicense(TestPrivateKey, TestLog.Create());
            license.ProductKey.Type = LicenseType.Full;
            license.ProductKey.ReferenceID = 1234; // fixed, so that a foreign key fails the same way every run
            license.ProductKey.CreatedOn = new DateTime(2026, 1, 1);
            license.ProductInfo.Name = "Test";
            license.ProductInfo.ID = productID;
            // A null key stores a freshly composed valid one; any other string is stored as given.
            license.ProductInfo.Key = key ?? license.ProductKey.Compose();
            // A new name per call, as some tests save several licences.
            string file = Path.Combine(Folder, Guid.NewGuid() + ".vlic");
            Assert.True(license.Save(file));
            return file;
        }

        [Fact]
        public void Load_OwnLicense_SucceedsWithItsFields()
        {
            var license = new ProductLicense(TestPrivateKey, TestLog.Create());
            Assert.Equal(LicenseLoadResult.Success, license.Load(SaveLicense(TestProductID, null), TestProductID));
            Assert.Equal(LicenseType.Full, license.ProductKey.Type);
            Assert.Equal("Test", license.ProductInfo.Name);
        }

        [Fact]
        public void Load_RefusesMissingEmptyGarbageAndForeignFiles()
        {
            var license = new ProductLicense(TestPrivateKey, TestLog.Create());
            Assert.Equal(LicenseLoadResult.FileNotFound, license.Load(Path.Combine(Folder, "none.vlic"), TestProductID));
            Assert.Equal(LicenseLoadResult.FileInvalid, license.Load(Save("empty.vlic", new byte[0]), TestProductID));
            Assert.Equal(LicenseLoadResult.Error, license.Load(Save("garbage.vlic", Encoding.ASCII.GetBytes("this is not a licence file at all")), TestProductID));

            // An unreadable file gives Error, but a readable one with a bad key gives FileInvalid,
            // like an empty file.
            Assert.Equal(LicenseLoadResult.FileInvalid, license.Load(SaveLicense(TestProductID, "garbage"), TestProductID));
            Assert.Equal(LicenseLoadResult.WrongProductID, license.Load(SaveLicense("OTHER-PRODUCT", null), TestProductID));
            // A different private key cannot read the file at all, so this gives Error, not
            // WrongProductID or FileInvalid.
            Assert.Equal(LicenseLoadResult.Error, new ProductLicense("a-different-private-key", TestLog.Create()).Load(SaveLicense(TestProductID, null), TestProductID));
        }

        [Fact]
        public void Decompose_RoundTripsAndRefusesAForeignKey()
        {
            var own = new ProductKey(TestPrivateKey, TestLog.Create());
            own.Type = LicenseType.Trial;
            own.TrialDays = 10;
            own.ReferenceID = 4321;
            own.CreatedOn = new DateTime(2026, 1, 1);
            string key = own.Compose();
            // A composed key is 35 characters.
            Assert.Equal(35, key.Length);

            var check = new ProductKey(TestPrivateKey, TestLog.Create());
            Assert.Equal(DecomposeResult.Success, check.Decompose(key));
            Assert.Equal(10, check.TrialDays);
            Assert.Equal(DecomposeResult.Error, new ProductKey("a-different-private-key", TestLog.Create()).Decompose(key));
        }
    }
}
