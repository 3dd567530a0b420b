// Stand-in for WPF's Color (PresentationCore, System.Windows.Media), which Mono lacks: only so that entity
// classes with Color members (Promocion, ValorCategoria, ListaPrecioSelectionData) load under Mono when
// Entity Framework reads their properties; the members are the ones those classes call.
namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color FromRgb(byte r, byte g, byte b) { return FromArgb(255, r, g, b); }

        public static Color FromArgb(byte a, byte r, byte g, byte b) { return new Color { A = a, R = r, G = g, B = b }; }

        public bool Equals(Color color) { return A == color.A && R == color.R && G == color.G && B == color.B; }
    }

    public static class Colors
    {
        public static Color Black { get { return Color.FromRgb(0, 0, 0); } }
    }
}
