namespace MyPlugin
{
    /// <summary>
    /// Declares the purchase calls so game code compiles in the editor. No member here invokes a
    /// callback; each one throws before any callback could run.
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
            // The callback is never stored or called here, so editor code that waits for product
            // data will not continue after the exception.
            throw new System.Exception("Fake Dll");
        }

        /// <summary>
        /// Writes a string to the purchase log file, (not logcat). The log file is located in own folder in the Windows Phone Local Storage.
        /// </summary>
        /// <param name="log">A String message to write to the log file.</param>
        public static void LogLine(string log)
        {
            // Throws like every other member, so a logging call in the editor fails too instead of
            // being ignored.
            throw new System.Exception("Fake Dll");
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
            // Neither a SUCCESS nor an AlreadyOwned result is produced here. Code that unlocks
            // content only inside the callback stays locked when run in the editor.
            throw new System.Exception("Fake Dll");
        }

        /// <summary>
        /// Shows a toast with number of purchases made.<br/>
        /// The method has no feedback function.
        /// </summary>
        public static void ShowAllPurchases()
        {
            // Throws before any toast could be shown, even though the method takes no callback.
            throw new System.Exception("Fake Dll");
        }
    }
}
