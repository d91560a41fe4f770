/*
 * Runs the plugin once as a console program. It saves and reads a file, encrypts and decrypts a
 * score, and shows the message, share, tile and rating screens. It then loads the store catalogue,
 * tries one purchase and prints the purchase log.
 */
using System;
using MyPlugin;

// A game's part.
File.WriteAllText("save.txt", "level=3;score=1200");
Console.WriteLine("save.txt exists: " + File.Exists("save.txt"));
Console.WriteLine("save.txt reads: " + File.ReadAllText("save.txt"));

string secret = WpUtils.E("score=1200", "game key");
Console.WriteLine("encrypted: " + secret);
Console.WriteLine("decrypted: " + WpUtils.D(secret, "game key"));

// Typing OK opens the share screen; any other line, or the end of input, shows the "Maybe next
// time" message instead.
WpUtils.ShowMessageWindow_OK_Cancel("Share your score?", "Level done",
    () => WpUtils.ShowShareMessage("My score", "1200 points"),
    () => WpUtils.ShowMessageWindow("Maybe next time"));
WpUtils.ShowShareLink("MyGame", "Play it with me", "http://example.com/mygame");
WpUtils.UpdateFlipTile("Your best: 1200");
WpUtils.ShowRateWindow();

InAppPurchases.productsInit(products => Console.WriteLine("products:\n" + products));
InAppPurchases.BuyItem("remove_ads", result => Console.WriteLine("remove_ads: " + result));
Console.WriteLine("purchase log:\n" + File.ReadAllText("InAppPurchases/log.txt"));
InAppPurchases.ShowAllPurchases();
