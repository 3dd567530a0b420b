/*
 * Gadget base that parses an XML settings string into a key/value table, builds the gadget's
 * control through the subclass, and loads its data on a background thread. CreateGadget(string,
 * ...) must run first: it fills Settings, adds an error text block to the container grid, calls
 * the subclass's CreateGadget and SetControlSettings, then starts the first refresh. RefreshGadget
 * runs RefreshData on a BackgroundWorker and hands its result to RefreshUI when the worker
 * completes, with a loading animation shown in between. Settings are written back as XML and saved
 * through the facade chosen by GadgetType.
 */
using MileLio.Commons.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Drawing;
using MileLio.Commons.Interfaces;
using System.Xml;
using System.ComponentModel;
using MileLio.Entities;
using MileLio.Common.BL;
using MileLio.Commons.Exceptions;
using MileLio.Server.BL;
using MileLio.Branch.BL;

namespace MileLio.Gadgets
{
    /// <summary>
    /// Subclasses supply identity, type, permissions and default settings through the abstract
    /// members, and do their data work in RefreshData and RefreshUI.
    /// </summary>
    public abstract class GadgetBase : IGadget
    {
        #region Properties

        #region Abstract properties from IGadget interfaze

        public abstract long GadgetID { get; }
        public abstract string GadgetName { get; }
        public abstract bool HasGadgetSettings { get; }
        public abstract bool ShowGadgetTitle { get; }
        public abstract bool CanResize { get; }
        public abstract bool AllowRefresh { get; }
        public abstract GadgetType GadgetType { get; }
        public abstract Bitmap PreviewImage { get; }
        public abstract Style GadgetTitleStyle { get; }
        public abstract Hashtable DefaultSettings { get; }

        public abstract List<string> RequiredPermissions { get; }

        #endregion

        protected Empresa Empresa { get; private set; }
        protected Sucursal Sucursal { get; private set; }
        protected POS Pos { get; private set; }
        protected Usuario Usuario { get; private set; }
        /// <summary>
        /// String-keyed values parsed from the settings XML or set through SetSetting; values are
        /// read back and saved through ToString.
        /// </summary>
        protected Hashtable Settings { get; private set; }
        public UIElement Container { get; set; }
        /// <summary>
        /// Optional per-user gadget record passed to CreateGadget; when present it is read as
        /// ISTEntity so its ID is saved with the settings.
        /// </summary>
        private object GadgetUsuario { get; set; }
        public GadgetCommonFacade GadgetFacade { get; private set; }

        public GadgetServerFacade GadgetServerFacade
        {
            get
            {
                // Any other GadgetType throws ArgumentException; the as-cast yields null if the
                // facade was never created or is of another type.
                if (GadgetType == Commons.Interfaces.GadgetType.GADGET_SERVER)
                    return GadgetFacade as GadgetServerFacade;

                throw new ArgumentException("El gadget es debe ser tipo SERVER para usar el GadgetServerFacade");
            }
        }
        public GadgetBranchFacade GadgetBranchFacade
        {
            get
            {
                // Same rule as the server accessor, for branch gadgets only.
                if (GadgetType == Commons.Interfaces.GadgetType.GADGET_BRANCH)
                    return GadgetFacade as GadgetBranchFacade;

                throw new ArgumentException("El gadget es debe ser tipo BRANCH para usar el GadgetBranchFacade");
            }
        }
        private Grid ContainerGrid { get; set; }
        /// <summary>
        /// Se carga cuando el base está cargando o existe un error.
        /// </summary>
        private TextBlock ErrorContent { get; set; }

        /// <summary>
        /// One worker per gadget; RefreshGadget drops requests while it is busy, so refreshes never
        /// overlap.
        /// </summary>
        private BackgroundWorker BGWorker { get; set; }

        #endregion

        public GadgetBase(Empresa empresa, Sucursal sucursal, POS pos, Usuario usuario, bool createFacade)
        {
            this.Empresa = empresa;
            this.Sucursal = sucursal;
            this.Pos = pos;
            this.Usuario = usuario;
            this.Settings = new Hashtable();
            // CreateFacade reads the abstract GadgetType, so the subclass's override runs here
            // before the subclass constructor body; with createFacade false GadgetFacade stays
            // null and SaveGadgetSettings does nothing.
            if (createFacade) this.CreateFacade();

            BGWorker = new BackgroundWorker();
            BGWorker.DoWork += new DoWorkEventHandler(BGWorker_DoWork);
            // Handlers are wired once; each RunWorkerAsync raises DoWork on a pool thread and
            // RunWorkerCompleted afterwards.
            BGWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BGWorker_RunWorkerCompleted);
        }

        #region Abstract methods from IGadget interfaze

        protected abstract UserControl CreateGadget(object gadgetUsuario);
        public abstract bool EditGadgetSettings(WaitCursorHelper wait);
        public abstract void SetControlSettings();

        /// <summary>
        /// Runs on the worker thread, so overrides must not touch WPF elements; the returned object
        /// reaches RefreshUI unchanged.
        /// </summary>
        public virtual object RefreshData(bool isRefreshFromConstructor = false)
        {
            return null;
        }
        public virtual void RefreshUI(object data, bool isRefreshFromConstructor = false)
        {

        }

        #endregion

        #region Methods from IGadget interfaze

        public UserControl CreateGadget(string settings, Grid containerGrid, object gadgetUsuario = null)
        {
            this.GadgetUsuario = gadgetUsuario;
            // A null string leaves Settings empty. Each child of the first node becomes one entry,
            // e.g. <Settings><Interval>60</Interval></Settings> adds Interval = "60"; a repeated
            // element name makes Hashtable.Add throw.
            if (settings != null)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(settings);
                XmlNode root = doc.FirstChild;
                foreach (XmlNode c in root.ChildNodes)
                    Settings.Add(c.Name, c.InnerText);
            }

            this.ContainerGrid = containerGrid;

            // Without a grid there is no error block, so refresh failures are not displayed
            // anywhere.
            if (this.ContainerGrid != null)
            {
                this.ErrorContent = new TextBlock()
                {
                    Foreground = System.Windows.Media.Brushes.Red,
                    FontSize = 14,
                    TextWrapping = TextWrapping.WrapWithOverflow,
                    TextAlignment = TextAlignment.Center,
                    Background = System.Windows.Media.Brushes.White,
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = HorizontalAlignment.Center
                };

                this.ContainerGrid.Children.Add(this.ErrorContent);
            }

            // The subclass control is created after the settings are parsed, SetControlSettings
            // applies them, and only then does the first refresh start, with the constructor flag
            // so it runs even when the grid is null or hidden.
            var gadgetControl = this.CreateGadget(gadgetUsuario);
            SetControlSettings();
            RefreshGadget(isRefreshFromConstructor: true);

            return gadgetControl;
        }

        #endregion

        public string GetSettingsAsString()
        {
            return GetHashtableAsString(this.Settings);
        }

        public static string GetHashtableAsString(Hashtable table)
        {
            // Null in gives null out. Keys must be strings that are valid XML names; values go
            // through ToString, so {Interval: 60} becomes
            // <Settings><Interval>60</Interval></Settings>.
            if (table == null) return null;

            XmlDocument doc = new XmlDocument();
            XmlNode root = doc.CreateElement("Settings");
            doc.AppendChild(root);

            foreach (string k in table.Keys)
            {
                XmlNode n = doc.CreateElement(k);
                n.InnerText = table[k].ToString();
                root.AppendChild(n);
            }

            return doc.InnerXml;
        }

        public string GetSetting(string name)
        {
            // Hashtable returns null for a missing key, so an absent setting comes back as null
            // instead of throwing.
            object v = Settings[name];

            if (v != null)
                return v.ToString();
            return null;
        }

        public void SetSetting(string name, string value)
        {
            if (Settings.ContainsKey(name))
                Settings[name] = value;
            else
                Settings.Add(name, value);
        }

        public void SaveGadgetSettings()
        {
            // The child ID is -1 when no per-user record was given; the saved XML is the same
            // format CreateGadget parses back.
            long idChild = GadgetUsuario == null ? -1 : (GadgetUsuario as ISTEntity).ID;
            if (GadgetFacade != null) GadgetFacade.SaveGadgetSettings(this.Empresa, this.Usuario, this.GadgetID, idChild, this.GetSettingsAsString());
        }

        public void CreateFacade()
        {
            // Each type asks the shared session manager for its facade; any other GadgetType
            // leaves GadgetFacade as it was.
            if (GadgetType == Commons.Interfaces.GadgetType.GADGET_SERVER)
                GadgetFacade = GadgetSessionManager.GetInstance(Usuario, Empresa, Sucursal, Pos).CreateServerFacade();

            else if (GadgetType == Commons.Interfaces.GadgetType.GADGET_BRANCH)
                GadgetFacade = GadgetSessionManager.GetInstance(Usuario, Empresa, Sucursal, Pos).CreateBranchFacade();

            else if (GadgetType == Commons.Interfaces.GadgetType.GADGET_COMMON)
                GadgetFacade = GadgetSessionManager.GetInstance(Usuario, Empresa, Sucursal, Pos).CreateCommonFacade();
        }

        public void RefreshGadget(bool isRefreshFromConstructor = false)
        {
            // Requests while a refresh is running, or for an absent or hidden grid outside the
            // first load, are dropped rather than queued.
            if (!BGWorker.IsBusy &&
                ((ContainerGrid != null && ContainerGrid.IsVisible) | isRefreshFromConstructor))
            {
                // One animation is added per started refresh; the completion handler removes every
                // one of them.
                if (ContainerGrid != null)
                    ContainerGrid.Children.Add(new GadgetLoadingAnimation());

                BGWorker.RunWorkerAsync(isRefreshFromConstructor);
            }
        }

        protected void BGWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            bool isRefreshFromConstructor = (bool)e.Argument;
            // The flag travels with the data in a tuple so RefreshUI gets the value RefreshData
            // saw; an exception from RefreshData is caught by the worker and arrives as e.Error.
            e.Result = new Tuple<object, bool>(this.RefreshData(isRefreshFromConstructor), isRefreshFromConstructor);
        }

        protected void BGWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Any earlier error message is cleared first, so a successful refresh hides it.
                if (ErrorContent != null)
                {
                    ErrorContent.Text = "";
                    ErrorContent.Visibility = Visibility.Collapsed;
                }

                // On failure only the message is shown and RefreshUI is skipped, so the previous
                // UI stays.
                if (e.Error != null)
                {
                    if (ErrorContent != null)
                    {
                        ErrorContent.Visibility = Visibility.Visible;
                        ErrorContent.Text = e.Error.Message;
                    }

                    return;
                }

                var result = e.Result as Tuple<object, bool>;
                this.RefreshUI(result.Item1, result.Item2);
            }
            catch (Exception ex)
            {
                // Exceptions from RefreshUI go to the shared handler instead of escaping the
                // event.
                ExceptionHandler.HandleException(ex);
            }
            finally
            {
                // Runs on success, failure and exception so no animation is left behind; ToList
                // copies first because Children cannot change while it is enumerated.
                if (ContainerGrid != null)
                {
                    List<GadgetLoadingAnimation> LoadingControls = ContainerGrid.Children.OfType<GadgetLoadingAnimation>().ToList();
                    LoadingControls.ForEach(x => ContainerGrid.Children.Remove(x));
                }
            }
        }
    }
}
