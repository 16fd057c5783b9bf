/*
 * Drives MainForm's private members through reflection (fields, UpdatePageview, InitGui, Sign,
 * SelectedSigningPolicy) on a form that is loaded but not shown. The tests cover the sign button
 * and startup instructions against the open document pages, the policy menu, a signing run whose
 * card certificate is missing at first, the licence information form, and CertificateSelector
 * against the current user's store. The signing test answers modal dialogs from a WinForms Timer
 * that scans Application.OpenForms while messages are pumped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Xunit;
using ZalmeVel.Dss.Desktop.Sbr.Services.LicenseValidation;
using ZalmeVel.Dss.Desktop.Sbr.Services.Signing;
using ZalmeVel.Dss.Desktop.Sbr.Shared.SbrSignaturePolicy;
using ZalmeVel.Dss.Desktop.YouSignSbr.Presentation;

namespace Security.Tests
{
    // MainForm is made and loaded but not shown, so that Shown's licence, revocation and update checks do not run
    public class MainFormTests
    {
        /// <summary>
        /// Private instance members, used for every field, method and property lookup here.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static T Field<T>(MainForm form, string name)
        {
            // If the name is wrong or the field is renamed, GetField returns null and the test
            // fails here with a NullReferenceException.
            return (T)typeof(MainForm).GetField(name, Private).GetValue(form);
        }

        // Whether the control itself is set visible: its Visible is false while the form is not shown (Mono's field)
        private static bool SetVisible(Control control)
        {
            // The field is looked up by name, so this only works where Control has a field called
            // is_visible.
            return (bool)typeof(Control).GetField("is_visible", Private).GetValue(control);
        }

        private static MainForm LoadedMainForm()
        {
            var form = new MainForm();
            // OnLoad is protected on Form; reflection finds it there, and because it is virtual,
            // Invoke runs MainForm's override if it has one. This raises Load without Show.
            typeof(Form).GetMethod("OnLoad", Private).Invoke(form, new object[] { EventArgs.Empty });
            return form;
        }

        [Fact]
        public void SignButtonComesOnOnlyWhileBothDocumentPagesAreOpenAndInstructionsShowWithoutPages()
        {
            using (var form = LoadedMainForm())
            {
                var instructions = Field<StartupInstructionsForm>(form, "_startupInstructionsForm");
                // The instructions are a child control of the main form and start out visible,
                // before any page opens.
                Assert.Contains(instructions, form.Controls.Cast<Control>());
                Assert.True(SetVisible(instructions));
                var pageView = Field<RadPageView>(form, "pgvDocuments");
                var financialStatement = Field<RadPageViewPage>(form, "pgFinancialStatement");
                var statement = Field<RadPageViewPage>(form, "pgStatement");
                var sign = Field<RadButtonElement>(form, "btnSign");
                var updatePageview = typeof(MainForm).GetMethod("UpdatePageview", Private);

                // All pages start collapsed, so signing is off.
                Assert.All(pageView.Pages, p => Assert.Equal(ElementVisibility.Collapsed, p.Item.Visibility));
                Assert.False(sign.Enabled);

                // One page opens: the instructions go away, but signing still needs the other
                // page.
                updatePageview.Invoke(form, new object[] { financialStatement });
                Assert.False(sign.Enabled);
                Assert.False(SetVisible(instructions));
                // With both pages open, signing comes on and the page just opened is selected.
                updatePageview.Invoke(form, new object[] { statement });
                Assert.True(sign.Enabled);
                Assert.Same(statement, pageView.SelectedPage);

                // What the page's close button does: MainForm's PageRemoving hides the page instead
                Assert.False(pageView.Pages.Remove(statement));
                Assert.Equal(ElementVisibility.Collapsed, statement.Item.Visibility);
                // Remove returned false, so the collection still holds both pages; only the closed
                // page is collapsed, and selection moves to the page that is still open.
                Assert.Equal(2, pageView.Pages.Count);
                Assert.Same(financialStatement, pageView.SelectedPage);
                Assert.False(sign.Enabled);
                Assert.False(SetVisible(instructions));

                // The return value is not checked here. What matters is that once no page is
                // visible, the instructions show again.
                pageView.Pages.Remove(financialStatement);
                Assert.True(SetVisible(instructions));

                // "Documenten sluiten? Ja" after signing runs InitGui: no page left, so nothing to sign
                updatePageview.Invoke(form, new object[] { financialStatement });
                updatePageview.Invoke(form, new object[] { statement });
                // Both pages are opened first, so InitGui is shown to collapse pages that are
                // really open.
                typeof(MainForm).GetMethod("InitGui", Private).Invoke(form, null);
                Assert.All(pageView.Pages, p => Assert.Equal(ElementVisibility.Collapsed, p.Item.Visibility));
                Assert.False(sign.Enabled);
                Assert.True(SetVisible(instructions));
            }
        }

        [Fact]
        public void PolicyMenuItemsChooseThePolicy()
        {
            using (var form = LoadedMainForm())
            {
                var policy = typeof(MainForm).GetProperty("SelectedSigningPolicy", Private);
                var menu = Field<RadDropDownButtonElement>(form, "MenuDropDownPolicy");
                // Before any menu click, the default policy is SignaturePolicy2_2.
                Assert.IsType<SignaturePolicy2_2>(policy.GetValue(form));

                Field<RadMenuItem>(form, "MenuItemPolicyV1").PerformClick();
                Assert.IsType<SignaturePolicy1_0>(policy.GetValue(form));
                Assert.Equal("Ondertekeningsbeleid 1.0", menu.Text);

                // The V2 item selects SignaturePolicy2_2, while the button's text reads 2.0.
                Field<RadMenuItem>(form, "MenuItemPolicyV2").PerformClick();
                Assert.IsType<SignaturePolicy2_2>(policy.GetValue(form));
                Assert.Equal("Ondertekeningsbeleid 2.0", menu.Text);
            }
        }

        // A card reader: its certificate, with the key, is there only while the reader is plugged in
        private class CardReader : ICertificateSelector
        {
            /// <summary>
            /// The same signer certificate that the licence and SecureBlackbox tests load.
            /// </summary>
            public readonly X509Certificate2 Certificate = SigningTests.LoadSigner();

            public bool PluggedIn { get; set; }

            /// <summary>
            /// Select always gives null, so only the thumbprint stored on the signature form can
            /// lead to this certificate.
            /// </summary>
            public X509Certificate2 Select(IntPtr windowHandle)
            {
                return null;
            }

            public bool IsAvailable(string thumbPrint)
            {
                // Thumbprints are compared with ==, which is ordinal and case-sensitive.
                return PluggedIn && thumbPrint == Certificate.Thumbprint;
            }

            public X509Certificate2 GetCertificate(string thumbprint)
            {
                // Null while unplugged is what makes MainForm report the certificate as not found.
                return IsAvailable(thumbprint) ? Certificate : null;
            }
        }

        // Signing starts with the reader out; the user plugs it in and answers Retry
        [Fact]
        public void SigningAsksOnTheFormsThreadUntilTheCertificateIsBackAndShowsSuccessForLowercaseTrue()
        {
            var settings = new SettingsReader();
            // The previous value is kept and put back in finally, even when an assertion fails.
            // The lowercase "true" is the case the test name refers to.
            var showSaveAfterSign = settings.GetSetting("ShowSaveAfterSign");
            settings.SetSetting("ShowSaveAfterSign", "true");
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var cardReader = new CardReader();
            using (var form = LoadedMainForm())
            using (var timer = new Timer { Interval = 20 })
            {
                try
                {
                    // As when it is shown, the form has its window: SignInternal hands its questions to it
                    Assert.NotEqual(IntPtr.Zero, form.Handle);
                    // The fake reader replaces the form's selector, so certificate lookups during
                    // signing go through PluggedIn.
                    typeof(MainForm).GetField("_certificateSelector", Private).SetValue(form, cardReader);
                    // Each dialog field name also serves as the file name and as the argument
                    // formatted into SigningTests.Xbrl, so the two documents differ. The files are
                    // written but no dialog is opened.
                    foreach (var document in new[] { "openFinancialStatementDialog", "openStatementDialog" })
                    {
                        Field<OpenFileDialog>(form, document).FileName = Path.Combine(folder, document + ".xbrl");
                        File.WriteAllText(Path.Combine(folder, document + ".xbrl"), string.Format(SigningTests.Xbrl, document));
                    }
                    var chosen = Field<SignatureForm>(form, "_signatureForm");
                    // Marks the signature form as ready with the card's thumbprint, as if the user
                    // had picked it there. The setters are reached through reflection.
                    typeof(SignatureForm).GetProperty("IsReady").SetValue(chosen, true);
                    typeof(SignatureForm).GetProperty("Thumbprint").SetValue(chosen, cardReader.Certificate.Thumbprint);

                    var askedOnOtherThread = new List<bool>();
                    var shown = new List<string>();
                    // A WinForms timer ticks on this thread, and only while a message loop runs:
                    // DoEvents below, or a dialog's modal loop. Each tick logs every other open
                    // form: the success form by type name, the rest by title. The "not found"
                    // prompt gets Retry after the reader is plugged in; any other form is closed
                    // so its modal loop returns and signing can go on.
                    timer.Tick += (s, e) =>
                    {
                        // ToList takes a copy, because closing a form changes OpenForms while it
                        // is being looped over.
                        foreach (var open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                        {
                            shown.Add(open is SigningSucceededForm ? nameof(SigningSucceededForm) : open.Text);
                            if (open.Text == "Certificaat niet gevonden")
                            {
                                // False means the prompt was created on this thread, the thread
                                // that owns the main form.
                                askedOnOtherThread.Add(open.InvokeRequired);
                                cardReader.PluggedIn = true;
                                open.Controls.OfType<Button>().Single(b => b.Text == "Retry").PerformClick();
                            }
                            else
                            {
                                open.Close();
                            }
                        }
                    };
                    timer.Start();

                    // Pumping continues until the save dialog's title has been logged or 20
                    // seconds have passed. That way the timer can answer dialogs that appear after
                    // Sign returns, and a hang ends in failed assertions instead of a blocked
                    // test.
                    typeof(MainForm).GetMethod("Sign", Private).Invoke(form, null);
                    var deadline = DateTime.Now.AddSeconds(20);
                    while (!shown.Contains(Field<SaveFileDialog>(form, "saveSignatureDialog").Title) && DateTime.Now < deadline)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(10);
                    }

                    // Exactly one "not found" prompt, raised on the form's thread.
                    Assert.Equal(new[] { false }, askedOnOtherThread);
                    // Expected order: the prompt, then the success form, then the save dialog.
                    Assert.Equal(new[] { "Certificaat niet gevonden", nameof(SigningSucceededForm), Field<SaveFileDialog>(form, "saveSignatureDialog").Title }, shown);
                }
                finally
                {
                    settings.SetSetting("ShowSaveAfterSign", showSaveAfterSign);
                    Directory.Delete(folder, true);
                }
            }
        }

        [Fact]
        public void LicenseInformationTellsTheProductVersionAndThatTheLicenseIsNotValid()
        {
            using (var information = new LicenseInformationForm())
            {
                // The form is shown so its labels are filled. The text of every label is joined
                // into one string before the checks.
                information.Show();
                var text = string.Join("\n", information.Controls.OfType<Label>().Select(l => l.Text));
                information.Close();

                Assert.Contains("YouSign Sbr ondertekenen", text);
                Assert.Contains("Versie: ", text);
                // This expects that no valid licence is present where the tests run.
                Assert.Contains("Licentie: niet geldig", text);
            }
        }

        [Fact]
        public void CertificateSelectorHandsOutStoreCertificatesOnlyWhileTheLicenseHolds()
        {
            var certificate = SigningTests.LoadSigner();
            using (var store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
            {
                // The certificate is added to the real CurrentUser personal store and removed in
                // finally.
                store.Open(OpenFlags.ReadWrite);
                store.Add(certificate);
                try
                {
                    // With the real validator and no licence, a certificate that is in the store
                    // is still neither reported nor handed out.
                    var unlicensed = new CertificateSelector(new ZalmeVelLicenseValidator());
                    Assert.False(unlicensed.IsAvailable(certificate.Thumbprint));
                    Assert.Null(unlicensed.GetCertificate(certificate.Thumbprint));

                    var selector = new CertificateSelector(new AllowEverythingValidator());
                    Assert.True(selector.IsAvailable(certificate.Thumbprint));
                    Assert.Equal(certificate.Thumbprint, selector.GetCertificate(certificate.Thumbprint).Thumbprint);
                    // Changing the first two hex digits of the thumbprint gives one that matches
                    // no certificate.
                    Assert.False(selector.IsAvailable("00" + certificate.Thumbprint.Substring(2)));
                }
                finally
                {
                    store.Remove(certificate);
                }
            }
        }
    }
}
