// Stand-in for the PosNet card-terminal wrapper, whose part is not in the tree (see WrapperNoDisponible).
using MileLio.Commons.CreditValidations;

namespace MileLio.CreditValidation.PosNet
{
    public class PosNetWrapper : WrapperNoDisponible
    {
        public PosNetWrapper(CreditValidatorConfig config) : base(config) { }

        public static CreditValidatorBehaviour GetCreditValidatorBehaviour(string[] parametros) { throw NoDisponible(typeof(PosNetWrapper)); }
    }
}
