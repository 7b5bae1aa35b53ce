/*
 * These tests drive WizardForm, which GetMember opens when no member matches, through Run: it
 * schedules a callback for when the form shows, calls GetMember with the given leading fields and
 * "" for the rest, and rethrows afterwards any exception raised inside the wizard. Callbacks move
 * between steps by pressing the steps' private buttons through Host.Press, and they check
 * ActiveStep (GetMember1, GetMember2, GetMember3 for FirstStep, SecondStep, ThirdStep),
 * highlighted fields and whether the form stays open. Confirmations read their answers from the
 * standard input given to Host.Console, and STOP and QUESTION lines from the host's dialogs are
 * counted in its captured output.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using App.CardInput;
using Xunit;

namespace MercatorGarvenex.Tests
{
    // J3, J4, J5: the member wizard that GetMember opens when nothing is found, driven through its boxes and buttons.
    [Collection("service")]
    public class WizardTests
    {
        public WizardTests(ServiceFixture service)
        {
        }

        // Calls GetMember with the first of its 14 fields; act drives the wizard once shown (closed after it if still open).
        static string Run(ClassGarvenex garvenex, Action<WizardForm> act, params string[] fields)
        {
            // Fields beyond the fourteenth are ignored, and missing ones become "". Field 0 is the
            // card number, 1 the e-mail, 3 the last name, 4 the first name, 5 the birth date, and
            // 9 the postal code.
            string[] f = new string[14];
            for (int i = 0; i < f.Length; i++) f[i] = i < fields.Length ? fields[i] : "";
            // A failed assertion inside the callback would be raised in a timer tick while
            // GetMember is still running, so it is caught and rethrown only once GetMember has
            // returned.
            Exception error = null;
            Host.WhenShown<WizardForm>(delegate(WizardForm form)
            {
                bool closed = false;
                // Subscribing before act runs lets a close done by the wizard itself, after a
                // successful search or a cancel, be seen, so the form is not closed a second time.
                form.FormClosed += delegate { closed = true; };
                try
                {
                    act(form);
                }
                catch (Exception e)
                {
                    error = e;
                }
                // Closing a form that act left open lets GetMember return even when an assertion
                // stopped act halfway.
                if (!closed) form.Close();
            });
            string result = garvenex.GetMember(f[0], f[1], f[2], f[3], f[4], f[5], f[6], f[7], f[8], f[9], f[10], f[11], f[12], f[13]);
            // The wizard's exception is kept as the inner exception, so its message and stack
            // trace still show which assertion failed.
            if (error != null) throw new Exception("In the wizard", error);
            return result;
        }

        [Fact]
        public void StepOneOpensOnAnUnknownCardAndFindsByCard()
        {
            ClassGarvenex garvenex = Host.Connected();
            string result = null;
            string output = Host.Console(delegate
            {
                result = Run(garvenex, delegate(WizardForm form)
                {
                    Assert.Equal(WizardForm.ActiveUserControl.GetMember1, form.ActiveStep);
                    Assert.NotEqual("", form.Text);
                    Assert.NotEqual("", form.FirstStep.cancelButton.Text);
                    // The unknown card passed as field 0 is copied into step one's card box.
                    Assert.Equal("9999999999999", form.FirstStep.cardTextBox.Text);
                    Host.Press(form.FirstStep, "searchCardButton");
                    // The first search finds no one, so the wizard stays open for another try; the
                    // second search, with member 100001's card, closes it with that result.
                    Assert.True(form.Visible);
                    form.FirstStep.cardTextBox.Text = "6034560000000018";
                    Host.Press(form.FirstStep, "searchCardButton");
                }, "9999999999999");
            });
            Assert.Equal("100001", result);
            // Exactly one STOP line is printed, from the failed first search; the successful one
            // prints none.
            Assert.Single(Regex.Matches(output, "STOP: "));
        }

        [Fact]
        public void StepOneAsksACardForASharedEmailAndCancels()
        {
            ClassGarvenex garvenex = Host.Connected();
            Assert.Equal("100003", Run(garvenex, delegate(WizardForm form)
            {
                // The shared e-mail from field 1 prefills step one, and searching by it asks for a
                // card through CardReaderForm.
                Assert.Equal("famille.peeters@example.be", form.FirstStep.emailTextBox.Text);
                // This nested callback is scheduled before the e-mail search opens the card reader
                // form, so its timer finds that form while the search is still running.
                Host.WhenShown<CardReaderForm>(delegate(CardReaderForm reader)
                {
                    reader.CardNumberTextBox.Text = "6034560000000026";
                    Host.Press(reader, "okButton");
                });
                Host.Press(form.FirstStep, "searchEmailButton");
            }, "", "famille.peeters@example.be"));

            // Cancelling at step one makes GetMember return "".
            Assert.Equal("", Run(garvenex, delegate(WizardForm form) { Host.Press(form.FirstStep, "cancelButton"); }));
        }

        [Fact]
        public void StepTwoHighlightsAMissingFieldGoesBackAndFindsByIdentity()
        {
            ClassGarvenex garvenex = Host.Connected();
            // Last name, first name (missing), birth date and postal code of member 100004.
            Assert.Equal("100004", Run(garvenex, delegate(WizardForm form)
            {
                CustomerSearchPanel search = form.SecondStep;
                // lookupMemberButton moves the wizard to step two, carrying the fields over; here
                // the last name is Lambert.
                Host.Press(form.FirstStep, "lookupMemberButton");
                Assert.Equal(WizardForm.ActiveUserControl.GetMember2, form.ActiveStep);
                Assert.Equal("Lambert", search.LastNameTextBox.Text);
                Color before = search.FirstNameTextBox.BackColor;
                Host.Press(search, "btnSearch");
                // With the first name empty, the search does not run: the box changes colour, the
                // form stays open and ResultCode stays "".
                Assert.NotEqual(before, search.FirstNameTextBox.BackColor);
                Assert.True(form.Visible);
                Assert.Equal("", form.ResultCode);

                // btnAnnuler on step two returns to step one rather than closing the wizard.
                Host.Press(search, "btnAnnuler");
                Assert.Equal(WizardForm.ActiveUserControl.GetMember1, form.ActiveStep);
                Assert.True(form.FirstStep.Visible);

                Host.Press(form.FirstStep, "lookupMemberButton");
                search.FirstNameTextBox.Text = "Marie";
                // With the first name Marie filled in, the identity search finds member 100004 and
                // closes the wizard.
                Host.Press(search, "btnSearch");
            }, "", "", "", "Lambert", "", "24/12/1991", "", "", "", "75011"));
        }

        [Fact]
        public void StepThreeRefusesABadEmailAndGoesBack()
        {
            ClassGarvenex garvenex = Host.Connected();
            Assert.Equal("", Run(garvenex, delegate(WizardForm form)
            {
                GarvenexRegistrationControl register = form.ThirdStep;
                // newMemberButton opens step three, with the card from field 0 copied in.
                Host.Press(form.FirstStep, "newMemberButton");
                Assert.Equal(WizardForm.ActiveUserControl.GetMember3, form.ActiveStep);
                Assert.Equal("6034560000000067", register.textBoxCardNumber.Text);
                register.textBoxEmail.Text = "not-an-email";
                Color before = register.textBoxEmail.BackColor;
                Host.Press(register, "buttonOk");
                // A malformed e-mail changes that box's colour, and OK leaves the wizard on step
                // three.
                Assert.NotEqual(before, register.textBoxEmail.BackColor);
                Assert.Equal(WizardForm.ActiveUserControl.GetMember3, form.ActiveStep);
                Assert.True(form.Visible);

                // buttonCancel on step three returns to step one, and cancelling there closes the
                // wizard with "".
                Host.Press(register, "buttonCancel");
                Assert.Equal(WizardForm.ActiveUserControl.GetMember1, form.ActiveStep);
                Host.Press(form.FirstStep, "cancelButton");
            }, "6034560000000067"));
            // No member was created for this card, since its lookup still returns "".
            Assert.Equal("", garvenex.GetMemberByCard("6034560000000067"));
        }

        [Fact]
        public void StepThreeRegistersWithoutEmailAfterTwoConfirmations()
        {
            const string card = "6034560000000059";
            ClassGarvenex garvenex = Host.Connected();
            string result = null, afterDecline = null;
            string output = Host.Console(delegate
            {
                result = Run(garvenex, delegate(WizardForm form)
                {
                    GarvenexRegistrationControl register = form.ThirdStep;
                    Host.Press(form.FirstStep, "newMemberButton");
                    Assert.Equal("Martin", register.textBoxLastName.Text);
                    // Index 0 picks the first entry of each list, so the title, country and
                    // language are filled in before OK.
                    register.comboBoxTitle.SelectedIndex = 0;
                    register.comboBoxCountry.SelectedIndex = 0;
                    register.comboBoxLanguage.SelectedIndex = 0;
                    // Declined at the second confirmation: nothing registered, the form stays.
                    Host.Press(register, "buttonOk");
                    Assert.True(form.Visible);
                    afterDecline = garvenex.GetMemberByCard(card);
                    Host.Press(register, "buttonOk");
                }, card, "", "", "Martin", "Paul", "15/05/1985", "Rue Haute", "7", "", "1000", "Bruxelles");
            }, "y\nn\ny\ny\n");
            Assert.Equal("", afterDecline);
            // The new member's code is numeric and above 100004, the highest of the members the
            // tests look up otherwise.
            Assert.True(long.Parse(result) > 100004);
            Assert.Equal(result, garvenex.GetMemberByCard(card));
            // Each press of OK asks two questions, so both presses together print four.
            Assert.Equal(4, Regex.Matches(output, "QUESTION: ").Count);
        }
    }
}
