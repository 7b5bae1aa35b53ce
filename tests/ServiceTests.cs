/*
 * These tests run ClassGarvenex and the GarvenexReader proxy against the service process that
 * ServiceFixture starts once for the "service" collection, covering connecting, member lookup,
 * rule display, commit and rollback, and the raw SOAP calls. Most tests start from Host.Connected,
 * which sets French, clears the tunnel and asserts that Connect succeeded. The service reports
 * failures as strings of the form GarvenexError#N#, and the tests find these either in a return
 * value or in the console output captured by Host.Console. The fixture is injected through the
 * constructor only because the reader test needs its base URL.
 */
using System.Drawing;
using com.garvenex.eu;
using MercatorGarvenex.Protected;
using MercatorUi;
using Xunit;

namespace MercatorGarvenex.Tests
{
    // J1, J2, J6, J8, J9, J10 through ClassGarvenex, and J13's SOAP calls, against the service stand-in.
    [Collection("service")]
    public class ServiceTests
    {
        readonly ServiceFixture service;

        /// <summary>
        /// xUnit passes the collection's single ServiceFixture instance here, so the service
        /// process and its port are shared by every test class in the "service" collection.
        /// </summary>
        public ServiceTests(ServiceFixture service)
        {
            this.service = service;
        }

        [Fact]
        public void ConnectsAndRefusesABadPassword()
        {
            ClassGarvenex garvenex = Host.Connected();
            Assert.True(garvenex.isOk);
            // The version comes from the service, so this checks a round trip rather than a
            // constant of the plug-in.
            Assert.Equal("1.0.0.2", garvenex.GetVersion());
            // The EAN ranges came with the session.
            Assert.True(garvenex.IsGarvenexEan("5400141000122", false));
            // These two codes fall on either side of the EAN ranges that Connect loads; before
            // Connect no range is known, as CardNumberTests shows.
            Assert.False(garvenex.IsGarvenexEan("5400142000005", false));

            // Only the password differs from Host's register, so the service refuses the login.
            ClassGarvenex refused = new ClassGarvenex(Host.Cid, Host.User, "wrong", Host.Secret, true);
            string output = Host.Console(delegate { Assert.False(refused.Connect()); });
            // The failed Connect prints the service's error code 11, and isOk stays false
            // afterwards.
            Assert.Contains("GarvenexError#11#", output);
            Assert.False(refused.isOk);
        }

        [Fact]
        public void ProductionProxyReachesTheServiceToo()
        {
            // The last argument is false here and true everywhere else; the fixture pointed both
            // proxy URL settings at the same service, one ending in "access" and the other in
            // "test".
            ClassGarvenex garvenex = new ClassGarvenex(Host.Cid, Host.User, Host.Password, Host.Secret, false);
            Assert.True(garvenex.Connect());
        }

        [Fact]
        public void HostWithATunnelNeedsTheLicensedOption()
        {
            // Any non-null tunnel makes the constructor throw an ApplicationException whose
            // message names GARVENEX_NOGARVENEX.
            Globals.TunnelObject = new Tunnel();
            try
            {
                System.ApplicationException refusal = Assert.Throws<System.ApplicationException>(delegate { new ClassGarvenex(Host.Cid, Host.User, Host.Password, Host.Secret, true); });
                Assert.Contains("GARVENEX_NOGARVENEX", refusal.Message);
            }
            finally
            {
                // TunnelObject is static, so it is cleared even if the assertion fails, or every
                // later constructor would throw too.
                Globals.TunnelObject = null;
            }
        }

        [Fact]
        public void FindsMembersByEmailThenByCard()
        {
            ClassGarvenex garvenex = Host.Connected();
            // GetMember takes 14 fields: the card number first and the e-mail second. With a
            // unique e-mail and no card, the e-mail alone finds 100001.
            Assert.Equal("100001", garvenex.GetMember("", "jean.dupont@example.be", "", "", "", "", "", "", "", "", "", "", "", ""));
            // A card alone finds its member, 100003; the wizard test finds the same member through
            // the same card.
            Assert.Equal("100003", garvenex.GetMember("6034560000000026", "", "", "", "", "", "", "", "", "", "", "", "", ""));
            // An e-mail that several members share falls back on the card.
            Assert.Equal("100002", garvenex.GetMember("5400141000122", "famille.peeters@example.be", "", "", "", "", "", "", "", "", "", "", "", ""));
        }

        [Fact]
        public void ReconnectsWhenTheServiceNoLongerKnowsTheSession()
        {
            ClassGarvenex garvenex = Host.Connected();
            // After Disconnect the plug-in no longer holds a valid session; the lookup that
            // follows still returns the member, so GetMemberByCard connects again on its own.
            Assert.True(garvenex.Disconnect());
            Assert.Equal("100001", garvenex.GetMemberByCard("6034560000000018"));
        }

        [Fact]
        public void ShowsTheMembersRulesWithTheDefaultInDarkRed()
        {
            ClassGarvenex garvenex = Host.Connected();
            string[] items = null;
            Color[] colors = null;
            // Scheduled before ShowRules so the callback can read the list once it appears; it
            // closes the form itself, after which ShowRules returns.
            Host.WhenShown<CopyListForm>(delegate(CopyListForm form)
            {
                items = new string[form.ItemList.Items.Count];
                for (int i = 0; i < items.Length; i++) items[i] = form.ItemList.Items[i].Text;
                // The colours are read before Close, from the first and third items, Remise 10%
                // and Cadeau.
                colors = new[] { form.ItemList.Items[0].ForeColor, form.ItemList.Items[2].ForeColor };
                form.Close();
            });
            garvenex.ShowRules("100002");
            Assert.Equal(new[] { "Remise 10%", "Remise 5 EUR", "Cadeau" }, items);
            // Only the third rule, Cadeau, is drawn in DarkRed; the first keeps another colour.
            Assert.NotEqual(Color.DarkRed, colors[0]);
            Assert.Equal(Color.DarkRed, colors[1]);
        }

        [Fact]
        public void CommitsAndRollsBackUntilDisconnected()
        {
            ClassGarvenex garvenex = Host.Connected();
            Assert.True(garvenex.Commit("100001", "G-1"));
            Assert.True(garvenex.Rollback("100001", "G-2"));
            // Unlike the member lookup in ReconnectsWhenTheServiceNoLongerKnowsTheSession, commit
            // and rollback do not reconnect after a Disconnect.
            Assert.True(garvenex.Disconnect());
            string output = Host.Console(delegate
            {
                Assert.False(garvenex.Commit("100001", "G-3"));
                Assert.False(garvenex.Rollback("100001", "G-3"));
            });
            // Both failed calls print the service's error code 13.
            Assert.Contains("GarvenexError#13#", output);
        }

        [Fact]
        public void ReaderCallsTheService()
        {
            GarvenexReader reader = new GarvenexReader(GarvenexReader.ENVIRONMENT_TEST);
            // The reader's own URL is replaced with the service's FSCashRegisterServicesTorlevik
            // endpoint, so its SOAP calls reach the fixture.
            reader.Url = service.Url + "FSCashRegisterServicesTorlevik";
            // The login hash covers secret, cid, user, password and secret again, joined with "-".
            // computeHash returns lowercase hex SHA-1, as CardNumberTests pins with "abc".
            string session = reader.connect2Garvenex(Host.Cid, Host.User, Host.Password, reader.computeHash(Host.Secret + "-" + Host.Cid + "-" + Host.User + "-" + Host.Password + "-" + Host.Secret));
            Assert.False(session.StartsWith("GarvenexError"));
            // Session checks hash secret, cid, session id and secret, joined the same way;
            // getEANRanges takes the same kind of hash, and "bad" makes it return code 12.
            Assert.True(reader.validConnection(Host.Cid, session, reader.computeHash(Host.Secret + "-" + Host.Cid + "-" + session + "-" + Host.Secret)));
            Assert.Equal("GarvenexError#12#", reader.getEANRanges(Host.Cid, session, "bad"));
            // Releasing the session returns "OK"; after that, the same correct hash no longer
            // validates it.
            Assert.Equal("OK", reader.releaseConnectionWithGarvenex(Host.Cid, session));
            Assert.False(reader.validConnection(Host.Cid, session, reader.computeHash(Host.Secret + "-" + Host.Cid + "-" + session + "-" + Host.Secret)));
        }
    }
}
