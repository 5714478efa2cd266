/*
 * Exercises the welcome and options forms: signing up, logging in, saving options and checking for
 * updates. SetUp records the login and option values, and TearDown disposes every form opened
 * through Open and writes the recorded values back, so each test may change the shared Options
 * freely. Handlers are called through reflection and message boxes are collected by
 * TestSupport.Messages, so AssertMessage can require exactly one box containing given text. The
 * update check rewrites version.xml in the test data directory and restores it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Mobster.Forms;
using Mobster.Welcome;
using NUnit.Framework;

namespace Mobster.Tests
{
    [TestFixture]
    public class SettingsTests
    {
        /// <summary>
        /// Values saved before each test; null login fields are kept as empty strings, so the
        /// comparisons and SetLogin get strings on restore.
        /// </summary>
        string user, password, upload;
        bool autoCheck, browse;
        /// <summary>
        /// Forms opened through Open, disposed in RestoreSettings.
        /// </summary>
        List<Form> forms = new List<Form>();

        [SetUp]
        public void SaveSettings()
        {
            user = Options.Value.Username ?? "";
            password = Options.Value.Password ?? "";
            upload = Options.Value.AutoUploadStats;
            autoCheck = Options.Value.AutoCheckForUpdates;
            browse = Options.Value.BrowsePlaylist;
        }

        [TearDown]
        public void RestoreSettings()
        {
            forms.ForEach(form => form.Dispose());
            forms.Clear();
            Options.Value.SetLogin(user, password);
            Options.Value.AutoUploadStats = upload;
            Options.Value.AutoCheckForUpdates = autoCheck;
            Options.Value.BrowsePlaylist = browse;
        }

        T Open<T>(T form, string name, string pw) where T : Form
        {
            // Registered before Show, so teardown disposes the form even if a later line fails.
            forms.Add(form);
            form.Show();
            Get<TextBox>(form, "usernameTextBox").Text = name;
            Get<TextBox>(form, "passwordTextBox").Text = pw;
            return form;
        }

        static T Get<T>(Form form, string field)
        {
            return TestSupport.Get<T>(form, field);
        }

        static List<string> Click(Form form, string handler)
        {
            // Handlers get a null sender, so they must not depend on it.
            return TestSupport.Messages(() => TestSupport.Call(form, handler, null, EventArgs.Empty));
        }

        static void AssertMessage(string text, List<string> messages)
        {
            Assert.AreEqual(1, messages.Count);
            StringAssert.Contains(text, messages[0]);
        }

        [Test]
        public void SignupCreatesUserAndStoresLogin()
        {
            // A fresh name of "f" plus eight hex digits, so the signup does not run into an
            // existing account.
            string name = "f" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.IsEmpty(Click(Open(new WelcomeForm(), name, "pw1"), "signupButton_Click"));
            Assert.AreEqual(name, Options.Value.Username);
            Assert.AreEqual("pw1", Options.Value.Password);
            Assert.IsTrue(Fennonor.Online.ValidateLogin(name, "pw1"));

            // Signing up under an existing name must give a "taken" message, and the refused login
            // shows the account's password was not changed to pw1.
            AssertMessage("taken", Click(Open(new WelcomeForm(), "alice", "pw1"), "signupButton_Click"));
            Assert.IsFalse(Fennonor.Online.ValidateLogin("alice", "pw1"));
        }

        [Test]
        public void WrongPasswordAndEmptyNameGetMessages()
        {
            WelcomeForm form = Open(new WelcomeForm(), "alice", "wrong");
            AssertMessage("Wrong username or password", Click(form, "loginButton_Click"));
            // A name of one space is treated as no name.
            AssertMessage("enter a username", Click(Open(new WelcomeForm(), " ", "lantern42"), "loginButton_Click"));
            // The first form stays open after the refused login.
            Assert.IsTrue(form.Visible);
            Assert.AreEqual(user, Options.Value.Username ?? "");
        }

        [Test]
        public void OptionsShowsAndStoresSettings()
        {
            OptionsForm form = new OptionsForm();
            // Read before Open sets the text boxes, so this checks that the form loads the stored
            // values when it is constructed.
            Assert.AreEqual(user, Get<TextBox>(form, "usernameTextBox").Text);
            Assert.AreEqual(upload, Get<ComboBox>(form, "uploadComboBox").SelectedItem);
            Assert.AreEqual(browse, Get<CheckBox>(form, "browsePlaylistCheckBox").Checked);
            Open(form, "alice", "lantern42");
            Get<ComboBox>(form, "uploadComboBox").SelectedItem = "Weekly";
            Get<CheckBox>(form, "autoCheckBox").Checked = !autoCheck;
            Get<CheckBox>(form, "browsePlaylistCheckBox").Checked = !browse;
            Assert.IsEmpty(Click(form, "okButton_Click"));
            Assert.AreEqual("alice", Options.Value.Username);
            Assert.AreEqual("lantern42", Options.Value.Password);
            Assert.AreEqual("Weekly", Options.Value.AutoUploadStats);
            Assert.AreEqual(!autoCheck, Options.Value.AutoCheckForUpdates);
            Assert.AreEqual(!browse, Options.Value.BrowsePlaylist);
        }

        [Test]
        public void RefusedLoginAndCancelStoreNothing()
        {
            OptionsForm form = Open(new OptionsForm(), "alice", "wrong");
            // Chooses a frequency that differs from the saved one, so a stored change would show.
            Get<ComboBox>(form, "uploadComboBox").SelectedItem = upload == "Monthly" ? "Daily" : "Monthly";
            Get<CheckBox>(form, "autoCheckBox").Checked = !autoCheck;
            // A wrong password blocks saving: one message, the form stays open, and cancelling
            // afterwards stores none of the edited fields.
            AssertMessage("Wrong username or password", Click(form, "okButton_Click"));
            Assert.IsTrue(form.Visible);
            Get<Button>(form, "cancelButton").PerformClick();
            Assert.AreEqual(user, Options.Value.Username ?? "");
            Assert.AreEqual(upload, Options.Value.AutoUploadStats);
            Assert.AreEqual(autoCheck, Options.Value.AutoCheckForUpdates);
        }

        [Test]
        public void CheckNowOffersNewerVersion()
        {
            string file = Path.Combine(TestSupport.DataDir, "version.xml");
            string original = File.ReadAllText(file);
            OptionsForm form = Open(new OptionsForm(), user, password);
            string offered = null;
            // Ticks every 100 ms while messages are pumped during the check, records the update
            // form's label text and closes that form.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f is MobsterUpdateForm)
                    {
                        offered = Get<Label>(f, "messageLabel").Text;
                        f.Close();
                        break;
                    }
            };
            try
            {
                timer.Start();
                // A higher version in the file must make the check offer an update whose text
                // names that version.
                File.WriteAllText(file, SetVersion(original, "9.0.0.0"));
                Assert.IsEmpty(Click(form, "checkNowButton_Click"));
                StringAssert.Contains("(9.0.0.0)", offered);

                offered = null;
                // With the file set to the running assembly's own version, the check must report
                // up to date and open no update form.
                File.WriteAllText(file, SetVersion(original, typeof(Options).Assembly.GetName().Version.ToString()));
                AssertMessage("up to date", Click(form, "checkNowButton_Click"));
                Assert.IsNull(offered);
            }
            finally
            {
                timer.Dispose();
                // Puts the original file back whether or not the assertions passed.
                File.WriteAllText(file, original);
            }
        }

        static string SetVersion(string xml, string version)
        {
            return Regex.Replace(xml, "<Version>[^<]*</Version>", "<Version>" + version + "</Version>");
        }
    }
}
