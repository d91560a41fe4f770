/*
 * Checks that the plugin's File reports absence, round-trips text, and replaces content on
 * overwrite. The test finally deletes its file through the isolated store, so the next run again
 * starts without it.
 */
using System.IO.IsolatedStorage;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyPlugin.Tests
{
    public class FileTests
    {
        [Fact]
        public void WriteExistsReadAndOverwrite()
        {
            Assert.False(File.Exists("never-written.txt"));
            // Accented letters check that text is not cut down to ASCII on the way.
            File.WriteAllText("test-save.txt", "first save, été");
            Assert.True(File.Exists("test-save.txt"));
            Assert.Equal("first save, été", File.ReadAllText("test-save.txt"));
            // The shorter text shows that the old content is replaced rather than partly kept,
            // which would read back as "2nd" followed by the rest of "first save, été".
            File.WriteAllText("test-save.txt", "2nd");
            Assert.Equal("2nd", File.ReadAllText("test-save.txt"));
            IsolatedStorageFile.GetUserStoreForApplication().DeleteFile("test-save.txt");
        }
    }
}
