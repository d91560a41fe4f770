// Stand-ins for the phone's Microsoft.Phone.Shell, not the real ones: the app's primary tile writes
// its new data to standard output when updated, and a toast writes its text there.
using System;
using System.Collections.Generic;

namespace Microsoft.Phone.Shell
{
    public abstract class ShellTileData
    {
    }

    public class FlipTileData : ShellTileData
    {
        public string BackContent { get; set; }
    }

    public class ShellTile
    {
        public static IEnumerable<ShellTile> ActiveTiles { get; } = new[] { new ShellTile() };

        public void Update(ShellTileData data)
        {
            Console.WriteLine("[ShellTile] back: " + ((FlipTileData)data).BackContent);
        }
    }

    public class ShellToast
    {
        public string Title { get; set; }
        public string Content { get; set; }

        public void Show()
        {
            Console.WriteLine("[ShellToast] " + Title + ": " + Content);
        }
    }
}
