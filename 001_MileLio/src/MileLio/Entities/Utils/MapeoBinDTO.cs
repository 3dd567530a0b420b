/*
 * Holds two plain data types. MapeoBinDTO carries an external code, its description and extra
 * data, plus the matching MileLio code and entity kind, through its IMapeoCodigosSistema members.
 * ReciboXML is rebuilt from an XML string by XmlSerializer and defines receipt equality by serie,
 * number, amount and deletion flag.
 */
using System;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities.Utils
{
    /// <summary>
    /// Maps a code from an external system to the MileLio code for one entity type; IDSucursal is
    /// nullable, so a mapping need not belong to a branch.
    /// </summary>
    public class MapeoBinDTO : IMapeoCodigosSistema
    {

        public string NombreSistemaExterno { get; set; }

        public string CodigoExterno { get; set; }

        public string DescripcionExterna { get; set; }

        public string DatosAdicionales { get; set; }

        public string CodigoMileLio { get; set; }

        public MapeCodigosSistemaTipoEntidad Entidad { get; set; }

        public long? IDSucursal { get; set; }
    }

    //siemore serializar con una propiedad vacía, por ejemplo si se cambia la fecha
    [Serializable()]
    public class ReciboXML
    {
        public long IDMoneda { get; set; }

        public long IDCliente { get; set; }

        public string SerieInterna { get; set; }

        public long NumeroInterno { get; set; }

        public decimal MontoTotal { get; set; }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor, so deserialization depends on
        /// this one.
        /// </summary>
        public ReciboXML()
        {
        }


        /// <summary>
        /// IDMoneda, IDCliente and ValorCotizacion are left out, so two receipts that differ only
        /// in those fields count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            ReciboXML r = obj as ReciboXML;
            if (r == null)
                return false;
            else
                return string.Equals(SerieInterna, r.SerieInterna) &&
                    NumeroInterno == r.NumeroInterno &&
                    MontoTotal == r.MontoTotal &&
                    EsMovimientoEliminacion == r.EsMovimientoEliminacion;
        }

        public static ReciboXML XmlDeserializeFromString(string xmlData)
        {
            return (ReciboXML)ReciboXML.XmlDeserializeFromString(xmlData, typeof(ReciboXML));
        }

        public static object XmlDeserializeFromString(string objectData, Type type)
        {
            // A null objectData makes the StringReader constructor throw ArgumentNullException;
            // the using block closes the reader even when Deserialize throws.
            var serializer = new System.Xml.Serialization.XmlSerializer(type);
            object result;

            using (System.IO.TextReader reader = new System.IO.StringReader(objectData))
            {
                result = serializer.Deserialize(reader);
            }

            return result;
        }

        public decimal ValorCotizacion { get; set; }

        public override int GetHashCode()
        {
            // Only fields that Equals also compares are used, so equal receipts always hash the
            // same. For NumeroInterno 12 and MontoTotal 345.67 the hash is 1200000 + 345 =
            // 1200345.
            return (int)NumeroInterno * 100000 + (int)MontoTotal;
        }

        public bool EsMovimientoEliminacion { get; set; }



    }
}
