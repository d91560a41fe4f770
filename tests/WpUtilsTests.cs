using System.Security.Cryptography;
using Xunit;

namespace MyPlugin.Tests
{
    public class WpUtilsTests
    {
        [Fact]
        public void EncryptThenDecryptWithTheSameKeyOnly()
        {
            string secret = WpUtils.E("score=1200 ünïcødé", "game key");
            Assert.DoesNotContain("score", secret);
            Assert.Equal("score=1200 ünïcødé", WpUtils.D(secret, "game key"));
            Assert.ThrowsAny<CryptographicException>(() => WpUtils.D(secret, "other key"));
        }
    }
}
