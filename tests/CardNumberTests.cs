using com.garvenex.eu;
using MercatorGarvenex;
using Xunit;

namespace MercatorGarvenex.Tests
{
    // J11 and J13's checks, through the plug-in's own code, in a host without a tunnel.
    public class CardNumberTests
    {
        [Fact]
        public void AcceptedCards()
        {
            ClassGarvenex garvenex = new ClassGarvenex("CR1", "user", "password", "secret", true);
            Assert.True(garvenex.IsGarvenexAcceptedCard("4539578763621486"));
            Assert.False(garvenex.IsGarvenexAcceptedCard("4539578763621487"));
            Assert.False(garvenex.IsGarvenexAcceptedCard("45395787636214x6"));
            Assert.True(garvenex.IsGarvenexAcceptedCard(" 12345678901234567 "));
            // An EAN-13 outside any range (none known before Connect) that fails the Luhn check.
            Assert.False(garvenex.IsGarvenexAcceptedCard("4006381333931"));
            Assert.False(garvenex.IsGarvenexEan("4006381333931", false));
        }

        [Fact]
        public void ReaderChecksAndHashes()
        {
            Assert.True(GarvenexReader.isValid("79927398713"));
            Assert.False(GarvenexReader.isValid("79927398710"));
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", new GarvenexReader().computeHash("abc"));
        }
    }
}
