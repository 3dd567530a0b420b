// Stand-in for the card-terminal wrappers whose parts are not in the tree (ResonanceITD, PosNet,
// Prisma): there is no terminal to talk to, so building one or asking its behaviour stops with
// NotSupportedException naming the validator.
using System;
using MileLio.Commons.CreditValidations;

namespace MileLio.CreditValidation
{
    public abstract class WrapperNoDisponible : CreditValidator
    {
        protected WrapperNoDisponible(CreditValidatorConfig config) : base(config) { }

        protected static NotSupportedException NoDisponible(Type wrapper)
        {
            return new NotSupportedException("El validador financiero " + wrapper.Name + " no está en esta instalación");
        }

        protected override void InitComponent(CreditValidatorConfig CreditValidatorConfig) { throw NoDisponible(GetType()); }
        protected override void ReleaseComponent() { }
        public override CreditValidatorResult ReadCard(CreditValidatorParams param) { throw NoDisponible(GetType()); }
        public override CreditValidatorResult DoQuery(CreditValidatorParams validatorParams, bool editable = false) { throw NoDisponible(GetType()); }
        public override bool ConfirmTransaction(string documentNumber, CreditValidatorResult queryResult) { throw NoDisponible(GetType()); }
        public override bool PrintTransaction() { throw NoDisponible(GetType()); }
        protected override void GenerateMapping() { throw NoDisponible(GetType()); }
        public override string DoCloseOfTransactions() { throw NoDisponible(GetType()); }
    }
}
