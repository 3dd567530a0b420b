namespace MileLio.Entities
{
    /// <summary>
    /// Describes one configurable extra field: its table, column, label, data type and value list.
    /// </summary>
    public class ConfiguracionCampoDatoX
    {
        /// <summary>
        /// Nombre de la tabla de datos x
        /// </summary>
        public string NombreTabla { get; set; }

        /// <summary>
        /// Nombre del campo físico 
        /// </summary>
        public string NombreCampo { get; set; }

        /// <summary>
        /// Texto que se muestra en la interfaz
        /// </summary>
        public string TextoMostrar { get; set; }

        /// <summary>
        /// Tipo de datos segun conexto U X (Usuario o Datos X)
        /// </summary>
        public string TipoDatos { get; set; }

        /// <summary>
        /// LOV (Si existe) que se usa en el control para asignar valores
        /// </summary>
        public string DatosLov { get; set; }
    }
}
