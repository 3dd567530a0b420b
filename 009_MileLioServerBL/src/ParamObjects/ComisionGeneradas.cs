/*
 * Holds one seller's commission row on top of the per-document discount control data. It turns a
 * stored color string into a WPF brush for display, and flags the row as recalculated when a
 * recalculation id is set.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Xml.Serialization;

namespace MileLio.Server.BL.ParamObjects
{
    public class ComisionGeneradas : ControlDescuentosPorDocumento
    {
        public string Vendedor { get; set; }
        public double ComisionVendedor { get; set; }
        public string ComisionVendedorColor { get; set; }

        /// <summary>
        /// Splits ComisionVendedorColor on ';' into byte values. Three parts give RGB and four give
        /// ARGB with alpha first, so "255;0;0" yields opaque red. Empty text or any other part
        /// count falls back to black. Empty entries are dropped, so "255;;0;0" counts as three
        /// parts. A non-numeric part or one above 255 makes Byte.Parse throw.
        /// </summary>
        public System.Windows.Media.Brush ComisionVendedorColorReal
        {
            get
            {
                System.Windows.Media.Brush col = System.Windows.Media.Brushes.Black;
                if (!StringUtils.IsNullOrWhiteSpace(ComisionVendedorColor))
                {

                    string[] s = ComisionVendedorColor.Split(new string[] { ";" }, System.StringSplitOptions.RemoveEmptyEntries);
                    if (s.Length == 3)
                        col = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Byte.Parse(s[0]), System.Byte.Parse(s[1]), System.Byte.Parse(s[2])));
                    else if (s.Length == 4)
                        col = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(System.Byte.Parse(s[0]), System.Byte.Parse(s[1]), System.Byte.Parse(s[2]), System.Byte.Parse(s[3])));
                }

                return col;
            }
        }

        public string TipoEmpleado { get; set; }

        public long? IDRecalculo { get; set; }
        /// <summary>
        /// True exactly when IDRecalculo has a value, whatever that value is.
        /// </summary>
        public bool Recalculada { get { return IDRecalculo != null; } }

        public string UsuarioRecalculo { get; set; }
        public string PuestoRecalculo { get; set; }
        public long? IDUsuarioRecalculo { get; set; }
    }
}
