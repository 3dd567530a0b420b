// Stand-in for WPF's brushes (PresentationCore), which Mono lacks (tests under Mono only): a brush
// is its colour name.
namespace System.Windows.Media
{
    public abstract class Brush
    {
        public string Color { get; protected set; }
    }

    public sealed class SolidColorBrush : Brush
    {
        public SolidColorBrush(string color) { Color = color; }
    }

    public static class Brushes
    {
        public static SolidColorBrush Red { get; } = new SolidColorBrush("Red");
        public static SolidColorBrush White { get; } = new SolidColorBrush("White");
    }
}
