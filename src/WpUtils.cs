using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;

namespace MyPlugin
{
    public class WpUtils
    {
        /// <summary>
        /// Takes no arguments, so a message box reports which button was pressed only by which of
        /// these callbacks is invoked.
        /// </summary>
        public delegate void MessageCallBack();


        /// <summary>
        /// Encrypt the given string using AES.  The string can be decrypted using 
        /// D().
        /// </summary>
        /// <param name="toEncrypt">Plaint string to encrypt</param>
        /// <param name="key">Encryption Key</param>
        public static string E(string toEncrypt, string key)
        {
#if UNITY_EDITOR
            // No ciphertext is produced, so data meant to pass through E and then D cannot be
            // round-tripped in the editor.
            throw new System.Exception("Fake Dll");
#else
            return Convert.ToBase64String(Crypt(Encoding.UTF8.GetBytes(toEncrypt), key, true));
#endif
        }

        /// <summary>
        /// Decrypt the given string using AES.  The string must have been encrypted
        /// using E().
        /// </summary>
        /// <param name="toDecrypt">Encrypted string to decrypt</param>
        /// <param name="key">Shared secret key</param>
        public static string D(string toDecrypt, string key)
        {
#if UNITY_EDITOR
            // Throws instead of returning the input unchanged, so encrypted data is never passed
            // on as if it were plain text.
            throw new System.Exception("Fake Dll");
#else
            return Encoding.UTF8.GetString(Crypt(Convert.FromBase64String(toDecrypt), key, false));
#endif
        }

#if !UNITY_EDITOR
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("MyPlugin.WpUtils");

        // AES-256-CBC, with key and IV derived from the key string.
        private static byte[] Crypt(byte[] data, string key, bool encrypt)
        {
            byte[] keyAndIv = Rfc2898DeriveBytes.Pbkdf2(key, Salt, 10000, HashAlgorithmName.SHA256, 48);
            using (Aes aes = Aes.Create())
            {
                aes.Key = keyAndIv[..32];
                return encrypt ? aes.EncryptCbc(data, keyAndIv[32..]) : aes.DecryptCbc(data, keyAndIv[32..]);
            }
        }
#endif

        /// <summary>
        /// Shows a window asking the user for a positive rating of the application.  Probably only use once per application running.
        /// </summary>
        public static void ShowRateWindow()
        {
#if UNITY_EDITOR
            // Throws on every call, so any once-per-run guard around this call is never reached in
            // the editor.
            throw new System.Exception("Fake Dll");
#else
            new MarketplaceReviewTask().Show();
#endif
        }


        /// <summary>
        /// Shows a sharing window with a simple message and no other tokens.
        /// </summary>
        /// <param name="titleShare">Title of share</param>
        /// <param name="messageShare">Message of share</param>
        public static void ShowShareMessage(string titleShare, string messageShare)
        {
#if UNITY_EDITOR
            throw new System.Exception("Fake Dll");
#else
            new ShareStatusTask { Status = titleShare + "\n" + messageShare }.Show();
#endif
        }

        /// <summary>
        /// Shows a sharing window with a simple message with a link.
        /// </summary>
        /// <param name="title">Title of share</param>
        /// <param name="message">Message of share</param>
        /// <param name="url">Link to share</param>
        public static void ShowShareLink(String title, String message, String url)
        {
#if UNITY_EDITOR
            throw new System.Exception("Fake Dll");
#else
            new ShareLinkTask { Title = title, Message = message, LinkUri = new Uri(url) }.Show();
#endif
        }


        /// <summary>
        /// Updates the first tile of the Application which will cause the Live Title to update to the given message
        /// </summary>
        /// <param name="message">Message to show as live title.</param>
        public static void UpdateFlipTile(String message)
        {
#if UNITY_EDITOR
            // Throws before the tile text is used; a null or empty message is not checked here.
            throw new System.Exception("Fake Dll");
#else
            ShellTile.ActiveTiles.First().Update(new FlipTileData { BackContent = message });
#endif
        }

        /// <summary>
        /// Shows a popup message with a title and Ok and Cancel buttons.
        /// </summary>
        /// <param name="message">Message to show in popup window.</param>
        /// <param name="title">Title of the popup window.</param>
        /// <param name="okCallBack">The <see cref="MessageCallBack"/> function, to which the press ok.</param>
        /// <param name="exitCallBack">The <see cref="MessageCallBack"/> function, to which the press cancel.</param>
        public static void ShowMessageWindow_OK_Cancel(String message, String title, MessageCallBack okCallBack, MessageCallBack exitCallBack)
        {
#if UNITY_EDITOR
            // Neither okCallBack nor exitCallBack is invoked, so flows that continue only from a
            // button callback stop at this exception.
            throw new System.Exception("Fake Dll");
#else
            if (MessageBox.Show(message, title, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                okCallBack();
            else
                exitCallBack();
#endif
        }

        /// <summary>
        /// Shows a popup message with a title and Ok button.
        /// </summary>
        /// <param name="message">Message to show in popup window.</param>
        /// <param name="title">Title of the popup window.</param>
        /// <param name="okCallBack">The <see cref="MessageCallBack"/> function, to which the press ok.</param>
        public static void ShowMessageWindow_OK(String message, String title, MessageCallBack okCallBack)
        {
#if UNITY_EDITOR
            // okCallBack is never invoked here; code that resumes only after Ok does not run in
            // the editor.
            throw new System.Exception("Fake Dll");
#else
            if (MessageBox.Show(message, title, MessageBoxButton.OK) == MessageBoxResult.OK)
                okCallBack();
#endif
        }

        /// <summary>
        /// Shows a popup message with with only Ok button and no title.
        /// </summary>
        /// <param name="message">Message to show in popup window.</param>
        public static void ShowMessageWindow(String message)
        {
#if UNITY_EDITOR
            throw new System.Exception("Fake Dll");
#else
            MessageBox.Show(message);
#endif
        }
    }
}
