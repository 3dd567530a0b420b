/*
 * Holds product search criteria, tells whether any criterion is set, and converts the criteria to
 * and from an XML string. Serialize flattens entity references into IDs through GetFilterXML and
 * the nested ProductoFilterParamXML class, writes them with XmlSerializer as UTF-8, and returns
 * the text. Deserialize reverses this, turning each stored ID back into an entity through the
 * facade passed in. AsString builds a readable summary of the criteria that are set. The
 * parameterless constructor creates the list properties empty, and the emptiness checks depend on
 * them being non-null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Common.BL.ParamObjects
{
    public class ProductoFilterParam
    {
        public Entities.UnidadGestion UnidadGestion { get; set; }
        public List<Entities.ValorCategoria> Filters { get; set; }
        public List<string> CodigosInternoProducto { get; set; }
        public string CodigoBarraSKU { get; set; }
        public string Nombre { get; set; }
        public Entities.Calidad Calidad { get; set; }
        public Entities.Talle Talle { get; set; }
        public Entities.Temporada Temporada { get; set; }
        public Commons.Utils.TemporalidadProducto? Temporalidad { get; set; }
        public List<long> IdsSKUsEmpresa { get; set; }
        public List<string> CodigosBarras { get; set; }
        public bool IncluirInactivos { get; set; }
        public bool? ALiquidar { get; set; }
        public long? IDProducto { get; set; }
        public string BusquedaTodosLosCampos { get; set; }
        public Entities.TipoProducto TipoProducto { get; set; }
        public Entities.Proveedor Proveedor { get; set; }
        public bool IncluirImagen { get; set; }

        /// <summary>
        /// Lists start empty rather than null, so IsEmptyOnlyCalidad and AsString can call Count or
        /// Any directly. IncluirInactivos defaults to true, so inactive products are included
        /// unless the caller turns it off.
        /// </summary>
        public ProductoFilterParam() 
        {
            Filters = new List<Entities.ValorCategoria>();
            IdsSKUsEmpresa = new List<long>();
            CodigosBarras = new List<string>();
            CodigosInternoProducto = new List<string>();
            IncluirInactivos = true;
            ALiquidar = null;
            Temporalidad = null;
            TipoProducto = null;
            Proveedor = null;
        }

        /// <summary>
        /// Runs the parameterless constructor first, then replaces the empty SKU-ID list with the
        /// caller's list, kept by reference. The argument should not be null, because
        /// IsEmptyOnlyCalidad reads its Count.
        /// </summary>
        public ProductoFilterParam(List<long> idsSKUEmp)
            : this()
        {
            IdsSKUsEmpresa = idsSKUEmp;
        }

        /// <summary>
        /// Same pattern as the previous constructor, but the codes go into CodigosBarras, not
        /// CodigoBarraSKU.
        /// </summary>
        public ProductoFilterParam(List<string> codigosSKUs)
            : this()
        {
            CodigosBarras = codigosSKUs;
        }

        /// <summary>
        /// True only when IsEmptyOnlyCalidad holds and Calidad is also unset.
        /// </summary>
        public bool IsEmpty()
        {
            if (IsEmptyOnlyCalidad() && Calidad == null) return true;
            else return false;
        }

        /// <summary>
        /// Checks every criterion except Calidad, so a filter whose only criterion is a Calidad
        /// still returns true here. IncluirInactivos, ALiquidar, TipoProducto and IncluirImagen are
        /// checked by neither method, so setting only those leaves the filter empty.
        /// Whitespace-only text counts as unset.
        /// </summary>
        public bool IsEmptyOnlyCalidad()
        {
            if ((CodigosInternoProducto.Any() == false)
                            && (CodigoBarraSKU.IsNullOrWhiteSpace() == true)
                            && (Nombre.IsNullOrWhiteSpace() == true)
                            && (IDProducto.HasValue == false)
                            && (Talle == null)
                            && (Temporada == null)
                            && (Temporalidad.HasValue == false)
                            && (IdsSKUsEmpresa.Count == 0)
                            && (CodigosBarras.Count == 0)
                            && (Filters.Count == 0)
                            && (UnidadGestion == null)
                            && (BusquedaTodosLosCampos.IsNullOrWhiteSpace() == true)
                            && (Proveedor == null)
                            ) return true;
            else return false;
        }

        /// <summary>
        /// A null filter gives null.
        /// </summary>
        public static string Serialize(ProductoFilterParam filter)
        {
            if (filter == null) return null;

            // The serializer targets the flat ProductoFilterParamXML rather than this class,
            // because the XML stores IDs instead of entity objects.
            System.Xml.Serialization.XmlSerializer xserializer = new System.Xml.Serialization.XmlSerializer(typeof(ProductoFilterParamXML));
            System.IO.MemoryStream memorystream = new System.IO.MemoryStream();
            System.Xml.XmlTextWriter xWriter = new System.Xml.XmlTextWriter(memorystream, Encoding.UTF8);

            xserializer.Serialize(xWriter, filter.GetFilterXML());
            // Reads back the stream the writer wrote into, so its bytes can be turned into text.
            memorystream = (System.IO.MemoryStream)xWriter.BaseStream;

            // Decodes the whole buffer as UTF-8 to get the XML text.
            string retVal = UTF8ByteArrayToString(memorystream.ToArray());

            // A failure while closing is logged, not thrown, so the string already built is still
            // returned.
            try
            {
                memorystream.Close();
                xWriter.Close();
            }
            catch (Exception ex)
            {
                LogHelper.LogUnhandledException(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Null, empty or whitespace-only input gives null. Malformed XML is not caught here:
        /// XmlSerializer.Deserialize throws InvalidOperationException.
        /// </summary>
        public static ProductoFilterParam Deserialize(string filterXML, CommonFacade Facade)
        {
            if (StringUtils.IsNullOrWhiteSpace(filterXML)) return null;

            System.Xml.Serialization.XmlSerializer xserializer = new System.Xml.Serialization.XmlSerializer(typeof(ProductoFilterParamXML));
            System.IO.MemoryStream memorystream = new System.IO.MemoryStream(StringToUTF8ByteArray(filterXML));
            System.Xml.XmlTextWriter xWriter = new System.Xml.XmlTextWriter(memorystream, Encoding.UTF8);

            // Reads straight from the memory stream holding the UTF-8 bytes of the input.
            var productoFilterParamXML = xserializer.Deserialize(memorystream) as ProductoFilterParamXML;

            try
            {
                memorystream.Close();
            }
            catch (Exception ex)
            {
                LogHelper.LogUnhandledException(ex);
            }

            // Each stored category-value ID becomes an entity through Facade.GetEmptyObjectByID,
            // in stored order.
            List<Entities.ValorCategoria> filters = new List<Entities.ValorCategoria>();
            if (productoFilterParamXML.Filters.Any())
            {
                foreach (var item in productoFilterParamXML.Filters)
                {
                    filters.Add(Facade.GetEmptyObjectByID<Entities.ValorCategoria>(item));
                }
            }

            // Each nullable ID is cast to long only after its null check, and a missing ID leaves
            // that reference null. Lists and plain values are taken from the XML object as they
            // are.
            ProductoFilterParam productoFilterParam = new ProductoFilterParam()
            {
                UnidadGestion = productoFilterParamXML.IDUnidadGestion != null
                    ? Facade.GetEmptyObjectByID<Entities.UnidadGestion>((long)productoFilterParamXML.IDUnidadGestion)
                    : null,
                BusquedaTodosLosCampos = productoFilterParamXML.BusquedaTodosLosCampos,
                Filters = filters,
                CodigosInternoProducto = productoFilterParamXML.CodigoInternoProducto,
                CodigoBarraSKU = productoFilterParamXML.CodigoBarraSKU,
                Nombre = productoFilterParamXML.Nombre,
                Calidad = productoFilterParamXML.IDCalidad != null
                    ? Facade.GetEmptyObjectByID<Entities.Calidad>((long)productoFilterParamXML.IDCalidad)
                    : null,
                Talle = productoFilterParamXML.IDTalle != null
                    ? Facade.GetEmptyObjectByID<Entities.Talle>((long)productoFilterParamXML.IDTalle)
                    : null,
                Temporada = productoFilterParamXML.IDTemporada != null
                    ? Facade.GetEmptyObjectByID<Entities.Temporada>((long)productoFilterParamXML.IDTemporada)
                    : null,
                Temporalidad = productoFilterParamXML.Temporalidad,
                IdsSKUsEmpresa = productoFilterParamXML.IdsSKUsEmpresa,
                CodigosBarras = productoFilterParamXML.CodigosBarras,
                IncluirInactivos = productoFilterParamXML.IncluirInactivos,
                ALiquidar = productoFilterParamXML.ALiquidar,
                IDProducto = productoFilterParamXML.IDProducto,
                TipoProducto = productoFilterParamXML.IDTipoProducto != null 
                    ? Facade.GetEmptyObjectByID<TipoProducto>((long)productoFilterParamXML.IDTipoProducto) 
                    : null
            };
            return productoFilterParam;
        }

        #region Serializer

        /// <summary>
        /// Entity references become their IDs through IDsHelper.IdOrNull, and the category-value
        /// filters become a list of their IDs. The other lists are passed by reference, not copied.
        /// </summary>
        private ProductoFilterParamXML GetFilterXML()
        {
            return new ProductoFilterParamXML()
            {
                IDUnidadGestion = IDsHelper.IdOrNull(UnidadGestion),
                BusquedaTodosLosCampos = BusquedaTodosLosCampos,
                Filters = Filters.Select(x => x.ID).ToList(),
                CodigoInternoProducto = CodigosInternoProducto,
                CodigoBarraSKU = CodigoBarraSKU,
                Nombre = Nombre,
                IDCalidad = IDsHelper.IdOrNull(Calidad),
                IDTalle = IDsHelper.IdOrNull(Talle),
                IDTemporada = IDsHelper.IdOrNull(Temporada),
                Temporalidad = Temporalidad,
                IdsSKUsEmpresa = IdsSKUsEmpresa,
                CodigosBarras = CodigosBarras,
                IncluirInactivos = IncluirInactivos,
                ALiquidar = ALiquidar,
                IDProducto = IDProducto,
                IDTipoProducto = IDsHelper.IdOrNull(TipoProducto)

            };
        }

        /// <summary>
        /// Plain UTF-8 decode, used by Serialize.
        /// </summary>
        private static string UTF8ByteArrayToString(byte[] characters)
        {
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            string constructedString = encoding.GetString(characters);
            return constructedString;
        }

        /// <summary>
        /// Plain UTF-8 encode, used by Deserialize to give the text back to XmlSerializer as bytes.
        /// </summary>
        private static byte[] StringToUTF8ByteArray(string pXmlString)
        {
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            byte[] byteArray = encoding.GetBytes(pXmlString);
            return byteArray;
        }

        /// <summary>
        /// Appends a "Label = value, " piece for each criterion that is set. Example: Nombre
        /// "Camisa" and a Calidad named "A" give "Nombre Producto = Camisa, Calidad = A". With
        /// nothing set the result is an empty string.
        /// </summary>
        public string AsString()
        {
            string s = "";

            if (!StringUtils.IsNullOrWhiteSpace(BusquedaTodosLosCampos))
                s += "Busqueda Todos Los Campos = " + BusquedaTodosLosCampos + ", ";

            if (!StringUtils.IsNullOrWhiteSpace(Nombre))
                s += "Nombre Producto = " + Nombre + ", ";

            if (CodigosInternoProducto.Any())
                s += "Código Producto = " + CodigosInternoProducto.Flatten("|") + ", ";

            if (!StringUtils.IsNullOrWhiteSpace(CodigoBarraSKU))
                s += "Código Barras = " + CodigoBarraSKU + ", ";

            if (UnidadGestion != null)
                s += "Unidad Gestión = " + UnidadGestion.Nombre + ", ";

            if (Calidad != null)
                s += "Calidad = " + Calidad.Nombre + ", ";

            if (Talle != null)
                s += "Talle = " + Talle.ToString() + ", ";

            if (Temporada != null)
                s += "Temporada = " + Temporada.Nombre + ", ";

            if (Temporalidad != null)
                s += "Temporalidad = " + Temporalidad.Value.ToString() + ", ";

            if (TipoProducto != null)
                s += "Tipo de Producto = " + TipoProducto.Nombre + ", ";

            if (Temporalidad != null)
            {
                if ((Filters != null) && (Filters.Any()))
                {
                    foreach (var filter in Filters)
                    {
                        s += filter.Categoria.Nombre + " = " + filter.Valor + ", ";
                    }
                }
            }

            // Removes the trailing ", " left by the last piece appended.
            if (s.EndsWith(", ")) s = s.Substring(0, s.Length - 2);
            return s;
        }

        /// <summary>
        /// The flat form written to and read from XML. XmlSerializer needs public settable
        /// properties and a public parameterless constructor, here the implicit one.
        /// </summary>
        public class ProductoFilterParamXML
        {
            public long? IDUnidadGestion { get; set; }
            public List<long> Filters { get; set; }
            public List<string> CodigoInternoProducto { get; set; }
            public string CodigoBarraSKU { get; set; }
            public string Nombre { get; set; }
            public string BusquedaTodosLosCampos { get; set; }
            public long? IDCalidad { get; set; }
            public long? IDTalle { get; set; }
            public long? IDTemporada { get; set; }
            public Commons.Utils.TemporalidadProducto? Temporalidad { get; set; }
            public List<long> IdsSKUsEmpresa { get; set; }
            public List<string> CodigosBarras { get; set; }
            public bool IncluirInactivos { get; set; }
            public bool? ALiquidar { get; set; }
            public long? IDProducto { get; set; }
            public long? IDTipoProducto { get; set; }
        }

        #endregion
    }
}
