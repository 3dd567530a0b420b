/*
 * Represents a price list for selection and editing screens. It keeps colors as "R,G,B" text, a
 * chain of base lists and a per-SKU price dictionary. The Media* color properties convert between
 * that text and System.Windows.Media.Color on every get and set, so ColorFondo and ColorFuente
 * stay the stored form. SecuenciaPadres follows the ListaPrecioBase links, and
 * CreateSelectionDataFromEntity fills only the flat fields plus the base list's name.
 */
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace MileLio.Entities
{
    public class ListaPrecioSelectionData : EntitySelectionData<ListaPrecio>
    {
        public String Nombre { get; set; }
        public String Descripcion { get; set; }
        public String Moneda { get; set; }
        public String MonedaSimbolo { get; set; }
        public String Temporada { get; set; }
        public TipoRedondeo TipoRedondeo { get; set; }
        public TipoListaPrecios TipoListaPrecios { get; set; }
        public TipoPreciosLista TipoPreciosLista { get; set; }
        public DateTime VigenciaDesde { get; set; }
        public DateTime? VigenciaHasta { get; set; }
        public String ColorFondo { get; set; }
        public String ColorFuente { get; set; }

        /// <summary>
        /// Parses ColorFondo as three comma-separated byte values; for example, "255,128,0" gives R
        /// 255, G 128, B 0. Null or empty gives black. Fewer than three parts throws
        /// IndexOutOfRangeException, and a part above 255 throws OverflowException from
        /// Convert.ToByte.
        /// </summary>
        public Color MediaColorFondo
        {
            get
            {
                if (String.IsNullOrEmpty(ColorFondo))
                    return Color.FromRgb((byte)0, (byte)0, (byte)0);
                string[] lstColorFondo = (ColorFondo).Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                return Color.FromRgb(Convert.ToByte(lstColorFondo[0]), Convert.ToByte(lstColorFondo[1]), Convert.ToByte(lstColorFondo[2]));                
            }
            // Writes the color back as decimal "R,G,B" and drops alpha, so a later get returns an
            // opaque color.
            set => ColorFondo = value.R.ToString() + "," + value.G.ToString() + "," + value.B.ToString();            
        }

        /// <summary>
        /// Uses the same parsing, black default and exceptions as MediaColorFondo, applied to
        /// ColorFuente.
        /// </summary>
        public Color MediaColorFuente
        {
            get
            {
                if (String.IsNullOrEmpty(ColorFuente))
                    return Color.FromRgb((byte)0, (byte)0, (byte)0);
                string[] lstColorFuente = (ColorFuente).Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                return Color.FromRgb(Convert.ToByte(lstColorFuente[0]), Convert.ToByte(lstColorFuente[1]), Convert.ToByte(lstColorFuente[2]));
            }
            set => ColorFuente = value.R.ToString() + "," + value.G.ToString() + "," + value.B.ToString();
        }
        public ListaPrecioSelectionData ListaPrecioBase { get; set; }
        // Propiedad para exportacion
        public String ListaPrecioBaseNombre { get; set; }

        public Int64? IDListaPrecioBase { get; set; }

        public Boolean Activa { get; set; }

        public Dictionary<Int64, PrecioSKUSelectionData> Precios { get; set; }

        /// <summary>
        /// Starts with an empty dictionary, so Precios is non-null for instances built here and by
        /// the mapper.
        /// </summary>
        public ListaPrecioSelectionData()
        {
            Precios = new Dictionary<long, PrecioSKUSelectionData>();
        }

        /// <summary>
        /// Returns this list first, then its base, then that list's base, and so on; for example, C
        /// based on B based on A yields [C, B, A]. The loop stops only at a null ListaPrecioBase,
        /// so the chain must not loop back on itself.
        /// </summary>
        public List<ListaPrecioSelectionData> SecuenciaPadres
        {
            get
            {
                var retorno = new List<ListaPrecioSelectionData>();
                ListaPrecioSelectionData loopData = this;
                while (loopData != null)
                {
                    retorno.Add(loopData);
                    loopData = loopData.ListaPrecioBase == null ? null : loopData.ListaPrecioBase;
                }
                return retorno;
            }
        }


        /// <summary>
        /// Copies only flat values. A missing Temporada becomes "", while a missing Moneda gives a
        /// null name and symbol. ListaPrecioBase, IDListaPrecioBase and the vigencia dates stay at
        /// their defaults; the base list is kept only by name, in ListaPrecioBaseNombre.
        /// </summary>
        public override EntitySelectionData<ListaPrecio> CreateSelectionDataFromEntity(ListaPrecio entity)
        {
            return new ListaPrecioSelectionData
            {
                ID = entity.ID,
                Nombre = entity.Nombre,
                Descripcion = entity.Descripcion,
                TipoPreciosLista = entity.TipoPreciosLista,
                TipoListaPrecios = entity.TipoListaPrecios,
                TipoRedondeo = entity.TipoRedondeo,
                Temporada = entity.Temporada == null ? "" : entity.Temporada.Nombre,
                Moneda = entity.Moneda?.Nombre,
                MonedaSimbolo = entity.Moneda?.Simbolo,
                ColorFuente = entity.ColorFuente,
                ColorFondo = entity.ColorFondo,
                Activa = entity.Activa,
                ListaPrecioBaseNombre = entity.ListaBase != null ? entity.ListaBase.ListaPrecio?.Nombre : null,
            };
        }

        public override string ToString()
        {
            return Nombre;
        }
    }
}
