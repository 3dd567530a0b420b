/*
 * Contract for a widget extension with an ID, a name, a System.Drawing preview bitmap, default
 * settings in a Hashtable and display flags. CreateGadget builds the WPF UserControl inside a
 * given Grid from a settings string. EditGadgetSettings, GetSettingsAsString and
 * SaveGadgetSettings edit, serialize and store those settings. RequiredPermissions lists names a
 * host can check before showing the widget.
 */
using MileLio.Commons.Utils;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;

namespace MileLio.Commons.Interfaces
{
    public interface IGadget : IExtension
    {
        long GadgetID { get; }
        string GadgetName { get; }
        Bitmap PreviewImage { get; }

        bool HasGadgetSettings { get; }
        Hashtable DefaultSettings { get; }
        bool ShowGadgetTitle { get; }
        bool CanResize { get; }
        bool AllowRefresh { get; }
        Style GadgetTitleStyle { get; }
        GadgetType GadgetType { get; }
        List<string> RequiredPermissions { get; }

        UserControl CreateGadget(string settings, Grid containerGrid, object gadgetUsuario = null);

        bool EditGadgetSettings(WaitCursorHelper wait);

        string GetSettingsAsString();

        void CreateFacade();

        void SaveGadgetSettings();
    }
}
