// Stand-in for the Prisma card-terminal wrapper, whose part is not in the tree (see WrapperNoDisponible).
using MileLio.Commons.CreditValidations;

namespace MileLio.CreditValidation.Prisma
{
    public class PrismaWrapper : WrapperNoDisponible
    {
        public PrismaWrapper(CreditValidatorConfig config) : base(config) { }

        public static CreditValidatorBehaviour GetCreditValidatorBehaviour(string[] parametros) { throw NoDisponible(typeof(PrismaWrapper)); }
    }
}
