using System;
using System.Windows.Forms;
using com.garvenex.eu;
using Xunit;

namespace MercatorGarvenex.Tests
{
    // J12 and J13's reader calls, on the stand-in of the card readers (a card is in reader N when GARVENEX_CARD=N).
    [Collection("service")]
    public class CardReaderTests
    {
        static void WithCard(string reader, Action call)
        {
            Environment.SetEnvironmentVariable("GARVENEX_CARD", reader);
            try
            {
                call();
            }
            finally
            {
                Environment.SetEnvironmentVariable("GARVENEX_CARD", null);
            }
        }

        [Fact]
        public void ReadCardShowsTheReadersAnswer()
        {
            ClassGarvenex garvenex = Host.Connected();
            TextBox box = new TextBox();
            box.Text = "before";
            string noCard = "", refused = "";
            WithCard(null, delegate { noCard = Host.Console(delegate { garvenex.ReadCardWithGarvenexReader(box); }); });
            WithCard("1", delegate { refused = Host.Console(delegate { garvenex.ReadCardWithGarvenexReader(box); }); });
            // The no-card message is the French one, not empty.
            Assert.Contains("STOP: Impossible de lire la carte ! Pas de carte dans le logement ?", noCard);
            Assert.Contains("STOP: Not authenticated", refused);
            Assert.Equal("before", box.Text);
        }

        [Fact]
        public void ReaderFollowsTheCardAndRefusesAWrongHash()
        {
            GarvenexReader reader = new GarvenexReader(GarvenexReader.ENVIRONMENT_TEST);
            WithCard(null, delegate { Assert.False(reader.isCardAvailable()); });
            WithCard("1", delegate
            {
                Assert.True(reader.isCardAvailable());
                Assert.Equal("Not authenticated", reader.read(Host.Cid, "session", "wrong"));
            });
            // The card in the second reader is found too.
            WithCard("2", delegate { Assert.True(reader.isCardAvailable()); });
        }
    }
}
