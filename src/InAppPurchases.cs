using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using Microsoft.Phone.Shell;
using Windows.ApplicationModel.Store;

namespace MyPlugin
{
    /// <summary>
    /// Declares the purchase calls so game code compiles in the editor. In the editor placeholder no
    /// member invokes a callback; each one throws before any callback could run.
    /// </summary>
    public class InAppPurchases
    {
        /// <summary>
        /// The single string argument carries product data or a purchase result, depending on which
        /// method takes the callback.
        /// </summary>
        public delegate void InAppCallBack(string data);

        /// <summary>
        /// <para>Loads all product data from AppManifest, should be called in OnCreate of main activity or soon after.</para>
        /// <para>If at least one product is not defined in local data base, the <paramref name="callback"/> will be called immediately, with no waiting for user reaction.</para>
        /// </summary>
        /// <param name="callback">The <see cref="InAppCallBack"/> function, in which data about products in the application manifest is transferred<br/>
        /// Recommended not to make this callback the return point from the product purchase page</param>
        public static void productsInit(InAppPurchases.InAppCallBack callback)
        {
#if UNITY_EDITOR
            // The callback is never stored or called here, so editor code that waits for product
            // data will not continue after the exception.
            throw new System.Exception("Fake Dll");
#else
            Init();
            async void Init()
            {
                ListingInformation listing = await CurrentApp.LoadListingInformationAsync();
                callback(string.Join("\n", listing.ProductListings.Values.Select(p => p.ProductId + ";" + p.Name + ";" + p.FormattedPrice + ";" + p.ProductType)));
            }
#endif
        }

        /// <summary>
        /// Writes a string to the purchase log file, (not logcat). The log file is located in own folder in the Windows Phone Local Storage.
        /// </summary>
        /// <param name="log">A String message to write to the log file.</param>
        public static void LogLine(string log)
        {
#if UNITY_EDITOR
            // Throws like every other member, so a logging call in the editor fails too instead of
            // being ignored.
            throw new System.Exception("Fake Dll");
#else
            AppendLine(LogPath, log);
#endif
        }

        /// <summary>
        /// Calls the native purchases function of the application on Windows Phone.
        /// </summary>
        /// <param name="InAppProductKey">ProductId of the purchased product.</param>
        /// <param name="callback">The <see cref="InAppCallBack"/> function, to which the result of the purchase is transferred.<br/>
        /// The result is almost always SUCCESS, but it can be AlreadyOwned, if there is information in the local database about the purchase of this product. If the application has a <b>Consumable</b> product, then the result is <b>success</b> there is not information in the local database about last purchase of this product (or information was made with a error), or purchase is not made, the result is <b>AlreadyOwned</b>.<br/>
        /// Recommended not to make this callback the return point from the product purchase page</param>
        public static void BuyItem(string InAppProductKey, InAppPurchases.InAppCallBack callback)
        {
#if UNITY_EDITOR
            // Neither a SUCCESS nor an AlreadyOwned result is produced here. Code that unlocks
            // content only inside the callback stays locked when run in the editor.
            throw new System.Exception("Fake Dll");
#else
            Buy();
            async void Buy()
            {
                ProductType type = (await CurrentApp.LoadListingInformationAsync()).ProductListings[InAppProductKey].ProductType;
                if (type == ProductType.Durable && Purchases().Contains(InAppProductKey))
                {
                    callback("AlreadyOwned");
                    return;
                }
                await CurrentApp.RequestProductPurchaseAsync(InAppProductKey, false);
                if (!CurrentApp.LicenseInformation.ProductLicenses[InAppProductKey].IsActive)
                {
                    LogLine("Purchase of " + InAppProductKey + " was not completed");
                    return;
                }
                AppendLine(DatabasePath, InAppProductKey);
                if (type == ProductType.Consumable)
                    CurrentApp.ReportProductFulfillment(InAppProductKey);
                callback("SUCCESS");
            }
#endif
        }

        /// <summary>
        /// Shows a toast with number of purchases made.<br/>
        /// The method has no feedback function.
        /// </summary>
        public static void ShowAllPurchases()
        {
#if UNITY_EDITOR
            // Throws before any toast could be shown, even though the method takes no callback.
            throw new System.Exception("Fake Dll");
#else
            new ShellToast { Title = "Purchases", Content = Purchases().Length + " made" }.Show();
#endif
        }

#if !UNITY_EDITOR
        private const string Folder = "InAppPurchases";
        private const string DatabasePath = Folder + "/purchases.txt";
        private const string LogPath = Folder + "/log.txt";

        private static string[] Purchases()
        {
            return File.Exists(DatabasePath) ? File.ReadAllText(DatabasePath).Split('\n', StringSplitOptions.RemoveEmptyEntries) : new string[0];
        }

        private static void AppendLine(string path, string line)
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                store.CreateDirectory(Folder);
                using (StreamWriter writer = new StreamWriter(store.OpenFile(path, FileMode.Append)))
                    writer.Write(line + "\n");
            }
        }
#endif
    }
}
