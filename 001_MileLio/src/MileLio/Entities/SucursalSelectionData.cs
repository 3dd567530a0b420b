/*
 * Display row for a branch, carrying its company data, phones, addresses, images and the groups it
 * belongs to. The constructor starts the group collection empty. The GrupoSucursal text joins the
 * group names, and ToString shows just the branch name.
 */
using System.Collections.Generic;
namespace MileLio.Entities
{
    public class SucursalSelectionData : EntitySelectionData<Sucursal>
    {
        public string Codigo { get; set; }

        public string Nombre { get; set; }

        public string Empresa { get; set; }

        public string EmpresaNroRegistroImpositivo { get; set; }

        public string EmpresaRazonSocial { get; set; }

        public string Telefono2 { get; set; }

        public string Telefono1 { get; set; }

        public Commons.Utils.TipoSucursal TipoSucursal { get; set; }

        public IEnumerable<GrupoSucursales> GruposSucursales { get; set; }

        /// <summary>
        /// Joins group names with ", " and trims the final separator, e.g. groups Norte and Sur
        /// give "Norte, Sur". No groups give "".
        /// </summary>
        public string GrupoSucursal { get { string s = ""; foreach (var z in GruposSucursales) s += z.Nombre + ", "; if (s.Length > 1) s = s.Substring(0, s.Length - 2); return s; } }

        public long? IDImagen { get; set; }

        public byte[] Thumbnail { get; set; }

        public string DescripcionAbreviada { get; set; }

        public bool Borrado { get; set; }

        public bool EsConsignacion { get; set; }

        public DireccionSelectionData EmpresaDireccion { get; set; }

        public DireccionSelectionData SucursalDireccion { get; set; }

        public long? IDImagenReportes { get; set; }

        public byte[] ThumbnailReportes { get; set; }

        /// <summary>
        /// Starting with an empty list lets GrupoSucursal return "" for a new row instead of
        /// iterating over null.
        /// </summary>
        public SucursalSelectionData()
        {
            GruposSucursales = new List<GrupoSucursales>();
        }
        public override string ToString()
        {
            return Nombre;
        }
    }
}
