/*
 * Tests how gadgets keep their settings as XML and how they get their data in a live session. Two
 * tests use a bare gadget: settings written and serialized must read back unchanged in a new
 * gadget, and XML naming a setting twice must be refused. The session test logs in to the sample
 * shop and saves a gadget window. For each of three gadget types it then saves a user gadget,
 * builds it with its facades and waits for its refresh to reach RefreshUI. Finally it saves
 * changed settings and compares them with what the server reads back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Common.BL;
using MileLio.Entities;
using MileLio.Gadgets;
using MileLio.Server.BL;
using Xunit;

namespace MileLio.Tests
{
    /// <summary>
    /// Tests of the same xUnit collection run one after another, not in parallel.
    /// </summary>
    [Collection("Database")]
    public class GadgetsTests
    {
        /// <summary>
        /// Smallest concrete gadget, built with no company, branch, POS or user. Only its settings
        /// members are exercised.
        /// </summary>
        private class TestGadget : GadgetBase
        {
            public TestGadget() : base(null, null, null, null, false) { }
            public override long GadgetID => 1;
            public override string GadgetName => "Prueba";
            public override bool HasGadgetSettings => true;
            public override bool ShowGadgetTitle => true;
            public override bool CanResize => false;
            public override bool AllowRefresh => true;
            public override GadgetType GadgetType => GadgetType.GADGET_COMMON;
            public override Bitmap PreviewImage => null;
            public override Style GadgetTitleStyle => null;
            public override Hashtable DefaultSettings => new Hashtable();
            public override List<string> RequiredPermissions => new List<string>();
            protected override UserControl CreateGadget(object gadgetUsuario) => null;
            public override bool EditGadgetSettings(WaitCursorHelper wait) => true;
            public override void SetControlSettings() { }
        }

        [Fact]
        public void SettingsWrittenAsXmlAreReadBackByANewGadget()
        {
            var gadget = new TestGadget();
            gadget.SetSetting("Moneda", "UYU");
            gadget.SetSetting("Intervalo", "300");
            // A second write to the same name replaces the first, so the XML carries 600 and not
            // 300.
            gadget.SetSetting("Intervalo", "600");
            string xml = gadget.GetSettingsAsString();

            var other = new TestGadget();
            // This is the public overload that takes the settings XML, not the one-argument
            // overload the gadget overrides.
            other.CreateGadget(xml, null);

            Assert.Equal("UYU", other.GetSetting("Moneda"));
            Assert.Equal("600", other.GetSetting("Intervalo"));
            // A name that was never set reads back as null rather than throwing.
            Assert.Null(other.GetSetting("Otro"));
        }

        [Fact]
        public void SettingsWithARepeatedNameAreRejected()
        {
            // Two elements with the same name must fail with ArgumentException, rather than one
            // value silently winning.
            Assert.Throws<System.ArgumentException>(() =>
                new TestGadget().CreateGadget("<Settings><Moneda>UYU</Moneda><Moneda>USD</Moneda></Settings>", null));
        }

        /// <summary>A gadget of the given kind whose data refresh is the given job; it tells when its UI got the data.</summary>
        private class SesionGadget : GadgetBase
        {
            /// <summary>
            /// Returned as GadgetType, so one class can stand for a server, common or branch
            /// gadget.
            /// </summary>
            readonly GadgetType tipo;
            /// <summary>
            /// The refresh job. It is handed the gadget itself so it can reach the facade that
            /// CreateFacade built.
            /// </summary>
            readonly Func<SesionGadget, object> datos;
            public object Datos;
            /// <summary>
            /// Set by RefreshUI. The test blocks on it because it cannot rely on the data having
            /// reached the UI by the time CreateGadget returns.
            /// </summary>
            public readonly ManualResetEventSlim Listo = new ManualResetEventSlim();
            public SesionGadget(GadgetType tipo, Func<SesionGadget, object> datos, Empresa empresa, Sucursal sucursal, POS pos, Usuario usuario)
                : base(empresa, sucursal, pos, usuario, false) { this.tipo = tipo; this.datos = datos; }
            public override long GadgetID => 7;
            public override string GadgetName => "Sesión";
            public override bool HasGadgetSettings => true;
            public override bool ShowGadgetTitle => true;
            public override bool CanResize => false;
            public override bool AllowRefresh => true;
            public override GadgetType GadgetType => tipo;
            public override Bitmap PreviewImage => null;
            public override Style GadgetTitleStyle => null;
            public override Hashtable DefaultSettings => new Hashtable();
            public override List<string> RequiredPermissions => new List<string>();
            protected override UserControl CreateGadget(object gadgetUsuario) => null;
            public override bool EditGadgetSettings(WaitCursorHelper wait) => true;
            public override void SetControlSettings() { }
            public override object RefreshData(bool isRefreshFromConstructor = false) => datos(this);
            public override void RefreshUI(object data, bool isRefreshFromConstructor = false) { Datos = data; Listo.Set(); }
        }

        [Fact]
        public void Sesion_LosGadgetsTraenSusDatosPorSusFacadesYGuardanSusSettings()
        {
            // Registered here as well, since this test may run before anything in EFModelTests has
            // triggered its static constructor.
            EF4Resources.ResourceBridge.Register();
            // CommonFacade.ConnectionString is static state shared by all tests. It is put back in
            // finally, whatever this session leaves in it.
            var anterior = CommonFacade.ConnectionString;
            try
            {
                // The back office logs in, and its dashboard session is made from what the login read.
                var grupo = ServerFacade.GetCompleteGrupoComercial(false);
                var empresa = grupo.Empresas.Single(x => x.IDEmpresa == SampleShop.Empresa);
                var server = new ServerFacade(SampleShop.User, SampleShop.Password, empresa, empresa.Sucursales.Single(x => x.IDSucursal == SampleShop.Sucursal),
                    true, SampleShop.Connection);
                var pos = server.GetObjectByID<POS>(SampleShop.POS);
                // The gadget session is set up from the logged-in user and location before any
                // gadget exists; the returned instance is not kept.
                GadgetSessionManager.GetInstance(server.CallerUser, server.Empresa, server.Sucursal, pos);
                var ventana = server.CreateNewGadgetWindow();
                // The window is saved first because each user gadget is saved against its
                // IDGadgetWindowUsuario.
                server.SaveUserGadegtWindow(ventana);
                // The tick count gives a value no earlier run saved, so finding it in the
                // read-back settings proves that this run's save reached the server.
                string tag = DateTime.Now.Ticks.ToString();

                // tipo is the gadget's own type and guardadoComo the type it is stored under.
                // guardados re-reads the stored gadgets of that type.
                void Correr(GadgetType tipo, GadgetType guardadoComo, Func<SesionGadget, object> datos, Func<List<GadgetUsuario>> guardados)
                {
                    // ImplGadget 7 matches SesionGadget's GadgetID.
                    var usuario = new GadgetUsuario { IDGadgetWindow = ventana.IDGadgetWindowUsuario, ImplGadget = 7, Width = 2, Height = 1,
                        Settings = "<Settings><Moneda>UYU</Moneda></Settings>" };
                    // The read-back after saving finds the row by usuario.IDGadgetUsuario, so it
                    // relies on this save filling in that id.
                    server.SaveUserGadget(usuario, guardadoComo);
                    var gadget = new SesionGadget(tipo, datos, server.Empresa, server.Sucursal, pos, server.CallerUser);
                    // The facades must exist before CreateGadget, because the refresh job calls
                    // them through the gadget.
                    gadget.CreateFacade();
                    gadget.CreateGadget(usuario.Settings, null, usuario);
                    // Wait returns false after two minutes without RefreshUI, failing with the
                    // gadget type in the message.
                    Assert.True(gadget.Listo.Wait(TimeSpan.FromMinutes(2)), tipo + ": no data");
                    Assert.NotNull(gadget.Datos);

                    gadget.SetSetting("Intervalo", tag);
                    gadget.SaveGadgetSettings();
                    var leido = guardados().Single(x => x.IDGadgetUsuario == usuario.IDGadgetUsuario);
                    // The stored text must match the serialized settings exactly, not just contain
                    // the new value.
                    Assert.Equal(gadget.GetSettingsAsString(), leido.Settings);
                    Assert.Contains(tag, leido.Settings);
                }

                // Server gadgets are stored as Dashboard and read back by the no-argument
                // GetUserGadgets.
                Correr(GadgetType.GADGET_SERVER, GadgetType.Dashboard, g => g.GadgetServerFacade.GetResumenVentas(DateTime.Today, DateTime.Today, true),
                    server.GetUserGadgets);
                Correr(GadgetType.GADGET_COMMON, GadgetType.Vertical, g => g.GadgetFacade.GetSucursalByID(new EntityID<Sucursal>(SampleShop.Sucursal)),
                    () => server.GetUserGadgets(GadgetType.Vertical));
                Correr(GadgetType.GADGET_BRANCH, GadgetType.Branch, g => g.GadgetBranchFacade.GetObjetivosActualesSucursal(true),
                    () => server.GetUserGadgets(GadgetType.Branch));
            }
            finally { CommonFacade.ConnectionString = anterior; }
        }
    }
}
