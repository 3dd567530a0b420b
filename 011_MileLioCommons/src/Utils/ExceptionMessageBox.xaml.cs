/*
 * Backs an error dialog that shows Message and lets the user copy it, mail it to support with
 * comments, close, or continue. SendMail builds the report, using ErrorID in the subject, and sets
 * MailSent only on success. CloseApp_Click sends synchronously, and OnClosing covers every other
 * way of closing; both skip the send when MailSent is set or ApplicationHelper.EsPCDesarrollo() is
 * true. After the dialog ends, the caller reads DialogResult and CloseJustCasoUso.
 */
using DevExpress.Xpf.Editors;
using MileLio.Commons.Properties;
using MileLio.Common.Utils;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace MileLio.Commons.Utils
{
    public partial class ExceptionMessageBox
    {

        /// <summary>
        /// Mensaje que se le muestra al usuario
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Indica si ya se envió o no el mail, para evitar envíos repetidos
        /// </summary>
        private bool MailSent = false;
        private const bool showContinuarOnProd = true;

        /// <summary>
        /// Id del error al que pertenece este mensaje, para poder
        /// agrupar los que sean por el mismo error
        /// </summary>
        public string ErrorID { get; set; }

        private bool CanCloseJustCasoUso;
        /// <summary>
        /// Set only by CloseApp_Click, and only when CanCloseJustCasoUso was passed and the current
        /// process reports Responding; otherwise it stays false.
        /// </summary>
        public bool CloseJustCasoUso { get; private set; }

        #region Constructors

        public ExceptionMessageBox(string message, string errorID, bool canCloseJustCasoUso, bool showContainer = true, string title = null)
        {
            Message = message;
            ErrorID = errorID;
            CanCloseJustCasoUso = canCloseJustCasoUso;

            // Message and ErrorID are assigned before this call, so the bindings see them once
            // DataContext is set. The named elements used below exist only after
            // InitializeComponent runs.
            InitializeComponent();
            DataContext = this;
            TxtComentarios.Text = "";
            if (StringUtils.IsNullOrWhiteSpace(title)) title = "ERROR";
            Title = title;
            // Container's visibility also decides whether Escape closes the window; see
            // Window_PreviewKeyDown.
            if (showContainer) this.Container.Visibility = System.Windows.Visibility.Visible;
            else this.Container.Visibility = System.Windows.Visibility.Collapsed;

            bool continuarOnProd = showContinuarOnProd;
            // The continue button is shown in every case. Continue_Click ignores the click unless
            // ApplicationHelper.EsPCDesarrolloOTesting() is true.
            BtnContinue.Visibility = Visibility.Visible;
        }

        #endregion

        #region Event Handlers

        private void CloseApp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Passes async false, unlike OnClosing. If this send throws, MailSent stays false,
                // and the Close() below makes OnClosing try once more with the default async true.
                if (MailSent == false && !ApplicationHelper.EsPCDesarrollo())
                {
                    SendMail(false, false);
                }

                try
                {
                    //si es un caso de uso puedo indicar que cierre el caso de uso y no todo el sistema
                    if (CanCloseJustCasoUso)
                    {
                        Process currentProc = Process.GetCurrentProcess();
                        if (currentProc.Responding)
                        {
                            CloseJustCasoUso = true;
                        }
                    }
                    // Setting DialogResult throws when the window was not opened with ShowDialog;
                    // the empty catch keeps that from skipping Close().
                    DialogResult = true;
                }
                catch { }

                Close();

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, this);
            }
        }
        private void Continue_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // When this check fails, the click does nothing and the dialog stays open.
                if (!ApplicationHelper.EsPCDesarrolloOTesting()) return;

                try
                {
                    DialogResult = false;
                }
                catch { }
                Close();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, this);
            }
        }

        private void Copy_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // SetText throws on a null Message or a busy clipboard; the failure is shown to
                // the user instead of being passed on.
                Clipboard.SetText(Message);
            }
            catch (Exception)
            {
                MessageHandler.ShowErrorMessage(this, "Error al copiar el texto al portapapeles.");
            }
        }

        private void SendMail_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only opens the comments area. The actual send happens in SendMailReal_Click,
                // which includes TxtComentarios.Text.
                ComentariosExpander.IsExpanded = true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, this);
            }
        }
        private void SendMailReal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SendMail(true);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, this);
            }
        }


        #endregion

        #region Public methods

        /// <summary>
        /// Envía un mail a soporte conteniendo el mensaje
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Runs on every close, including Escape and the window's own close button, so a report
            // goes out even when no click handler sent one.
            if (MailSent == false && !ApplicationHelper.EsPCDesarrollo())
                SendMail(false);
            base.OnClosing(e);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// MailSent is not checked here, so each user-triggered send goes out again. The flag only
        /// stops the automatic sends from CloseApp_Click and OnClosing.
        /// </summary>
        public void SendMail(bool sentByUser, bool async = true)
        {
            using (WaitCursorHelper wh = new WaitCursorHelper(this))
            {
                string subject = "ExRep " + ErrorID;

                StringBuilder body = new StringBuilder();
                // User comments come first, then the error text; automatic sends carry only
                // Message.
                if (sentByUser) body.AppendLine(TxtComentarios.Text);
                body.AppendLine(Message);

                Cursor c = Mouse.OverrideCursor;
                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    MailUtils.SendMailToSupport(body.ToString(), subject, async);
                    if (sentByUser)
                    {
                        // The saved cursor is restored before the message box so that the box does
                        // not appear under the wait cursor; the finally block restores it for the
                        // other paths.
                        Mouse.OverrideCursor = c;
                        MessageHandler.ShowInformationMessage(this, "El correo con el detalle del error ha sido enviado a soporte.\nGracias.", wh);
                    }
                    MailSent = true;
                }
                catch (Exception ex)
                {
                    // Failures of automatic sends are swallowed; only a user-triggered send
                    // reports the error.
                    MailSent = false;
                    if (sentByUser)
                    {
                        Mouse.OverrideCursor = c;
                        MessageHandler.ShowErrorMessage(this, "Error al enviar el correo: \n" + ex.Message, wh);
                    }
                }
                finally
                {
                    Mouse.OverrideCursor = c;
                }
            }
        }

        #endregion

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape closes the window only when Container is collapsed; while the container
                // is shown, this handler ignores the key.
                if (e.Key == Key.Escape && Container.Visibility == Visibility.Collapsed)
                    this.Close();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, this);
            }
        }

    }
}
