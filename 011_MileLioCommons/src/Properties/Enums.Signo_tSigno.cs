using MileLio.Commons.Utils;

namespace MileLio.Commons.Properties
{
    public partial class Enums
    {
        /// <summary>
        /// The tSigno values of stock movement types, as Signo stores them.
        /// </summary>
        public enum Signo_tSigno
        {
            Positivo = Signo.POSITIVO,
            Negativo = Signo.NEGATIVO
        }
    }
}
