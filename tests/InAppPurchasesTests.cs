/*
 * Drives InAppPurchases against the Store stub and checks the callbacks, the toast text and the
 * log file. Before and after each test, Dispose turns paid purchases off again and removes the log
 * and the purchase record from the isolated store. Because of this, one test's purchases and log
 * lines do not reach the next. Console output is captured through WpUtilsTests.Run.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using Windows.ApplicationModel.Store;
using Xunit;

namespace MyPlugin.Tests
{
    public class InAppPurchasesTests : IDisposable
    {
        private const string LogPath = "InAppPurchases/log.txt";

        /// <summary>
        /// Calling Dispose here gives even the first test a clean start, whatever an earlier run
        /// left behind.
        /// </summary>
        public InAppPurchasesTests() => Dispose();

        public void Dispose()
        {
            CurrentApp.CompletesPurchasesForTests = false;
            IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
            // Makes sure the InAppPurchases folder exists before the files inside it are removed.
            store.CreateDirectory("InAppPurchases");
            store.DeleteFile(LogPath);
            store.DeleteFile("InAppPurchases/purchases.txt");
        }

        [Fact]
        public void ProductsInitHandsOverTheCatalogue()
        {
            string products = null;
            InAppPurchases.productsInit(data => products = data);
            // The catalogue comes back as the products.txt lines in file order, joined by "\n",
            // with no newline at the end.
            Assert.Equal("remove_ads;Remove ads;$1.99;Durable\nlevel_pack;Level pack;$0.99;Durable\ncoins_100;100 coins;$0.49;Consumable", products);
        }

        [Fact]
        public void UnpaidPurchaseGivesNoCallbackAndIsLogged()
        {
            List<string> results = new List<string>();
            string shown = WpUtilsTests.Run("", () =>
            {
                InAppPurchases.BuyItem("level_pack", results.Add);
                InAppPurchases.ShowAllPurchases();
            });
            Assert.Empty(results);
            // A purchase that is not paid gives no callback at all, only one log line ending in
            // "\n".
            Assert.Equal("Purchase of level_pack was not completed\n", File.ReadAllText(LogPath));
            Assert.Contains("[ShellToast] Purchases: 0 made", shown);
        }

        [Fact]
        public void PaidDurableIsOwnedOnceAndConsumableCanBeBoughtAgain()
        {
            // From here on the stub's purchases count as paid, so licenses become active.
            CurrentApp.CompletesPurchasesForTests = true;
            List<string> results = new List<string>();
            string shown = WpUtilsTests.Run("", () =>
            {
                foreach (string product in new[] { "remove_ads", "remove_ads", "coins_100", "coins_100" })
                    InAppPurchases.BuyItem(product, results.Add);
                InAppPurchases.ShowAllPurchases();
            });
            // Trace: the first remove_ads is paid and gives SUCCESS. The second finds the durable
            // license still active and gives AlreadyOwned. Both coins_100 buys give SUCCESS,
            // because a consumable can be bought again.
            Assert.Equal(new[] { "SUCCESS", "AlreadyOwned", "SUCCESS", "SUCCESS" }, results);
            // The AlreadyOwned attempt is not counted, so four calls make three purchases.
            Assert.Contains("[ShellToast] Purchases: 3 made", shown);
            // The consumable's license ends up inactive, which leaves it free for the next
            // purchase.
            Assert.False(CurrentApp.LicenseInformation.ProductLicenses["coins_100"].IsActive);
        }

        [Fact]
        public void LogLineAppendsInOrder()
        {
            InAppPurchases.LogLine("first");
            InAppPurchases.LogLine("second");
            // Each LogLine call appends its text and a "\n" after the earlier lines.
            Assert.Equal("first\nsecond\n", File.ReadAllText(LogPath));
        }
    }
}
