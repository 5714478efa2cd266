/*
 * Collects a username and password, then either checks them or registers them through
 * Fennonor.Online. On success it saves them with Options.Value.SetLogin and closes with
 * DialogResult.OK. Both button handlers go through ReadLogin first, which trims the username but
 * not the password and stops with a message when Utils.HasContent rejects them. Any exception from
 * the service calls is shown as an error and leaves the form open for another try.
 */
using System;
using System.Windows.Forms;

namespace Mobster.Welcome
{
    /// <summary>
    /// Shown on a start without a stored login: logs in or signs up with Fennonor. Closing it
    /// without either leaves Mobster usable without an account.
    /// </summary>
    public partial class WelcomeForm : Form
    {
        public WelcomeForm()
        {
            InitializeComponent();
        }

        private void loginButton_Click(object sender, EventArgs e)
        {
            string user, password;
            if (!ReadLogin(out user, out password))
                return;
            try
            {
                // A false result only shows a message and keeps the form open; the login is stored
                // only when validation succeeds.
                if (Fennonor.Online.ValidateLogin(user, password))
                    Finish(user, password);
                else
                    Utils.InfoMessage("Log in", "Wrong username or password.");
            }
            catch (Exception ex)
            {
                Utils.ErrorMessage("Log in", "Could not reach Fennonor: " + ex.Message);
            }
        }

        private void signupButton_Click(object sender, EventArgs e)
        {
            string user, password;
            if (!ReadLogin(out user, out password))
                return;
            try
            {
                // The name is checked before Signup so a taken name gets a message instead of a
                // signup call. Finish runs only if Signup returns without throwing.
                if (Fennonor.Online.UsernameExists(user))
                {
                    Utils.InfoMessage("Sign up", "The username \"" + user + "\" is already taken. Please choose another one.");
                    return;
                }
                Fennonor.Online.Signup(user, password);
                Finish(user, password);
            }
            catch (Exception ex)
            {
                Utils.ErrorMessage("Sign up", "Could not reach Fennonor: " + ex.Message);
            }
        }

        private bool ReadLogin(out string user, out string password)
        {
            user = usernameTextBox.Text.Trim();
            password = passwordTextBox.Text;
            if (Utils.HasContent(user, password))
                return true;
            Utils.InfoMessage("Mobster", "Please enter a username and a password.");
            return false;
        }

        private void Finish(string user, string password)
        {
            Options.Value.SetLogin(user, password);
            // Setting DialogResult before Close lets the caller see OK. Skip and the window's
            // close box both end with Cancel instead.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
