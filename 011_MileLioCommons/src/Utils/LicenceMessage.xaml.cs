/*
 * Modal dialog shown when the licence has expired. The user can retry the web-service check
 * through LicenceManager.CheckWSLicenceSync or type an emergency key for
 * LicenceManager.EmergencyLicence. DialogResult tells the caller whether a licence was obtained.
 */
using System;
using System.Windows;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Interaction logic for LicenceMessage.xaml
    /// </summary>
    public partial class LicenceMessage : Window
    {
        string ApplicationName;

        public LicenceMessage(string applicationName, Window owner)
        {
            // With no owner given, falls back to MessageHandler.GetActiveWindow. Any exception
            // from assigning Owner is swallowed so the dialog still opens.
            if (owner == null)
                owner = MessageHandler.GetActiveWindow();
            try
            {
                this.Owner = owner;
            }
            catch { }

            InitializeComponent();

            this.ApplicationName = applicationName;

            this.LblMessage.Text = StringUtils.FormatString(Properties.Messages.LicenceManager_ExpiredLicence, this.ApplicationName);
            this.BtnCheck.Focus();
        }


        private void BtnCerrar_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DialogResult = false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, this);
            }
        }

        private void BtnCheck_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.LblMessage.Text = Commons.Properties.Messages.LicenceManager_WaitUntilLicenceIsCheck;
                this.LblMessage.UpdateLayout();

                using (new WaitCursorHelper(this))
                {
                    // Blocks this thread until the worker finishes. If the check fails, the dialog
                    // stays open and shows the expiry message again.
                    var result = LicenceManager.CheckWSLicenceSync();
                    if (result)
                        this.DialogResult = true;
                    else
                        this.LblMessage.Text = StringUtils.FormatString(Properties.Messages.LicenceManager_ExpiredLicence, this.ApplicationName);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, this);
            }
        }

        private void BtnKey_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // An empty key is ignored, and the dialog stays as it is.
                if (!String.IsNullOrEmpty(this.TxtKey.Text))
                {
                    this.LblMessage.Text = Commons.Properties.Messages.LicenceManager_WaitUntilLicenceIsUpdate;
                    this.LblMessage.UpdateLayout();
                    using (new WaitCursorHelper(this))
                    {
                        // Setting DialogResult closes the dialog, so a rejected key also closes
                        // it, returning false to the caller.
                        this.DialogResult = LicenceManager.EmergencyLicence(this.TxtKey.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, this);
            }

        }
    }
}
