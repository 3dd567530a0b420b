using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Gadgets;
using Xunit;

namespace MileLio.Tests
{
    public class GadgetsTests
    {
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
            gadget.SetSetting("Intervalo", "600");
            string xml = gadget.GetSettingsAsString();

            var other = new TestGadget();
            other.CreateGadget(xml, null);

            Assert.Equal("UYU", other.GetSetting("Moneda"));
            Assert.Equal("600", other.GetSetting("Intervalo"));
            Assert.Null(other.GetSetting("Otro"));
        }

        [Fact]
        public void SettingsWithARepeatedNameAreRejected()
        {
            Assert.Throws<System.ArgumentException>(() =>
                new TestGadget().CreateGadget("<Settings><Moneda>UYU</Moneda><Moneda>USD</Moneda></Settings>", null));
        }
    }
}
