/*
 * Process-wide session holder that creates the facades gadgets use. The first GetInstance call
 * with arguments fixes the instance; later calls return it and ignore their arguments, and the
 * parameterless overload throws if none exists yet. Each Create method builds a facade from the
 * stored user, company, branch and point of sale, then copies the facade's values back so later
 * facades start from them.
 */
using MileLio.Commons.Exceptions;
using MileLio.Entities;
using MileLio.Server.BL;
using MileLio.Branch.BL;
using MileLio.Common.BL;

namespace MileLio.Gadgets
{
    public class GadgetSessionManager
    {
        #region Properties

        private static GadgetSessionManager instance;
        public Empresa Empresa { get; set; }
        public Usuario Usuario { get; set; }
        public Sucursal Sucursal { get; set; }
        public POS Pos { get; set; }

        #endregion

        private GadgetSessionManager(Usuario usuario, Empresa empresa, Sucursal sucursal, POS pos)
        {
            this.Pos = pos;
            this.Usuario = usuario; ;
            this.Empresa = empresa;
            this.Sucursal = sucursal;
        }

        public static GadgetSessionManager GetInstance(Usuario usuario, Empresa empresa, Sucursal sucursal, POS pos)
        {
            if (instance == null)
            {
                instance = new GadgetSessionManager(usuario, empresa, sucursal, pos);
            }
            return instance;
        }

        public static GadgetSessionManager GetInstance()
        {
            if (instance == null)
                throw new ErrorDeProgramacionException("Ya debería estar creada la instance en GadgetSessionManager.");
            return instance;
        }

        public GadgetServerFacade CreateServerFacade()
        {
            GadgetServerFacade fc = new GadgetServerFacade(Usuario, Empresa, Sucursal);
            // Server facades take no point of sale; the user, company and branch they report
            // replace the stored ones.
            this.Usuario = fc.CallerUser;
            this.Empresa = fc.Empresa;
            this.Sucursal = fc.Sucursal;
            return fc;
        }

        public GadgetBranchFacade CreateBranchFacade()
        {
            // Built without the company, yet the company the facade reports is stored for later
            // facades.
            GadgetBranchFacade fc = new GadgetBranchFacade(Usuario, Sucursal, Pos);
            this.Usuario = fc.CallerUser;
            this.Sucursal = fc.Sucursal;
            this.Empresa = fc.Empresa;
            return fc;
        }

        public GadgetCommonFacade CreateCommonFacade()
        {
            GadgetCommonFacade fc = new GadgetCommonFacade(Usuario, Sucursal, Empresa, true, Pos);
            this.Usuario = fc.CallerUser;
            this.Sucursal = fc.Sucursal;
            this.Empresa = fc.Empresa;
            return fc;
        }
    }
}
