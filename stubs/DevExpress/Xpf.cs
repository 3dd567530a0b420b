// Stand-in for DevExpress WPF (DXWindow and editors), which can't be had here: plain WPF controls
// under the names and XAML namespaces the project's windows use.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/core", "DevExpress.Xpf.Core")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors")]

namespace DevExpress.Xpf.Core
{
    public class DXWindow : Window { }
}

namespace DevExpress.Xpf.Editors
{
    public class TextEdit : TextBox { }
}
