/*
 * Abstract base for branch business managers: passes the branch and its company to BLManager and
 * rejects construction without a branch or POS.
 */
using MileLio.Commons.Exceptions;
using MileLio.Common.BL;
using MileLio.Entities;

namespace MileLio.Branch.BL
{
    public abstract class BranchBLManager : BLManager
    {
        protected POS Pos { get; set; }
        public BranchBLManager(MileLioEntities context, Usuario usuario, Sucursal sucursal, POS pos)
            : base(context, usuario, sucursal == null ? null : sucursal.Empresa, sucursal)
        {
            this.Pos = pos;

            // These checks run after the base constructor, which has already received null company
            // and branch when no branch was given.
            if (this.Sucursal == null)
                throw new ErrorDeProgramacionException("NO SE SETEO LA SUCURSAL EN EL MANAGER");

            if (this.Pos == null)
                throw new ErrorDeProgramacionException("NO SE SETEO EL POS EN EL MANAGER");
        }
    }
}
