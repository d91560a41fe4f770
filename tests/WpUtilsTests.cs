/*
 * Tests WpUtils through the phone stubs. Run feeds the scripted button presses to the MessageBox
 * stub as standard input and returns everything the stubs print. An empty script ends input at
 * once, which the stub reads as Cancel. The tests cover the encryption round trip and the
 * wrong-key failure, which callback each box button triggers, and whether the caller's texts reach
 * the share, tile, rating and message screens.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Xunit;

namespace MyPlugin.Tests
{
    public class WpUtilsTests
    {
        internal static string Run(string input, Action call)
        {
            StringWriter output = new StringWriter();
            // Console input and output stay redirected after the call returns; the next Run
            // replaces both.
            Console.SetIn(new StringReader(input));
            Console.SetOut(output);
            call();
            return output.ToString();
        }

        [Fact]
        public void EncryptThenDecryptWithTheSameKeyOnly()
        {
            // Non-ASCII characters check that multi-byte text survives encryption and decryption.
            string secret = WpUtils.E("score=1200 ünïcødé", "game key");
            Assert.DoesNotContain("score", secret);
            Assert.Equal("score=1200 ünïcødé", WpUtils.D(secret, "game key"));
            // ThrowsAny accepts any CryptographicException subtype that a wrong key may cause.
            Assert.ThrowsAny<CryptographicException>(() => WpUtils.D(secret, "other key"));
        }

        [Theory]
        [InlineData("OK\n", "ok")]
        [InlineData("", "exit")]
        public void OkCancelBoxCallsOnlyThePressedButtonsCallback(string pressed, string expected)
        {
            string called = "";
            string shown = Run(pressed, () => WpUtils.ShowMessageWindow_OK_Cancel("Quit?", "Pause", () => called += "ok", () => called += "exit"));
            Assert.Equal(expected, called);
            Assert.Contains("Pause: Quit? [OK] [Cancel]", shown);
        }

        [Theory]
        [InlineData("OK\n", 1)]
        [InlineData("", 0)]
        public void OkBoxCallsOkCallBackOnOk(string pressed, int expectedCalls)
        {
            int calls = 0;
            string shown = Run(pressed, () => WpUtils.ShowMessageWindow_OK("Level done", "Bravo", () => calls++));
            Assert.Equal(expectedCalls, calls);
            Assert.Contains("Bravo: Level done [OK]", shown);
        }

        [Fact]
        public void ShareRateTileAndMessageReachThePhoneWithTheCallersText()
        {
            // Only the message box reads input, so the one OK line is used by ShowMessageWindow.
            string shown = Run("OK\n", () =>
            {
                WpUtils.ShowShareMessage("My score", "1200 points");
                WpUtils.ShowShareLink("My game", "Play it", "http://example.com/game");
                WpUtils.UpdateFlipTile("Come back!");
                WpUtils.ShowRateWindow();
                WpUtils.ShowMessageWindow("Saved");
            });
            // The share status puts the title and the message on separate lines.
            Assert.Contains("[ShareStatusTask] My score\n1200 points", shown);
            Assert.Contains("[ShareLinkTask] My game: Play it http://example.com/game", shown);
            Assert.Contains("[ShellTile] back: Come back!", shown);
            Assert.Contains("[MarketplaceReviewTask]", shown);
            // ShowMessageWindow passes an empty caption, so the box line begins with ": Saved".
            Assert.Contains(": Saved [OK]", shown);
        }
    }
}
