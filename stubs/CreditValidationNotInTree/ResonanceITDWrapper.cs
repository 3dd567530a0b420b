// Stand-in for the ResonanceITD card-terminal wrapper, whose part is not in the tree (see WrapperNoDisponible).
using MileLio.Commons.CreditValidations;

namespace MileLio.CreditValidation.ResonanceITDWrapper
{
    public class ResonanceITDWrapper : WrapperNoDisponible
    {
        public ResonanceITDWrapper(CreditValidatorConfig config) : base(config) { }

        public static CreditValidatorBehaviour GetCreditValidatorBehaviour(string[] parametros) { throw NoDisponible(typeof(ResonanceITDWrapper)); }
    }
}
