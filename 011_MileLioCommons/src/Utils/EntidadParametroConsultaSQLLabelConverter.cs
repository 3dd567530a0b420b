using System;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// The entities a SQL query parameter may name; they show by their names.
    /// </summary>
    public class EntidadParametroConsultaSQLLabelConverter : EnumLabelConverter
    {
        public static readonly EntidadParametroConsultaSQL[] Values = (EntidadParametroConsultaSQL[])Enum.GetValues(typeof(EntidadParametroConsultaSQL));

        private static readonly string[] labels = Enum.GetNames(typeof(EntidadParametroConsultaSQL));

        public override string[] Labels { get { return labels; } }
    }
}
