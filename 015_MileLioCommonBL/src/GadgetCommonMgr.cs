/*
 * Discovers gadget implementations and creates them by reflection. It takes the IGadget extension
 * types registered through ConfiguracionCommonMgr and builds each one with a fixed constructor. A
 * gadget is kept when its GadgetType equals the requested type or is All. It then returns either
 * every kept gadget or the single one whose GadgetID matches. Any failure along the way is wrapped
 * in one technical BusinessException.
 */
using MileLio.Commons.Utils;
using System.Collections.Generic;
using System.Linq;
using Empresa = MileLio.Entities.Empresa;
using Sucursal = MileLio.Entities.Sucursal;
using Usuario = MileLio.Entities.Usuario;
using IGadget = MileLio.Commons.Interfaces.IGadget;
using System;
using MileLio.Entities;
using MileLio.Commons.Exceptions;

namespace MileLio.Common.BL
{
    public class GadgetCommonMgr : BLManager
    {
        [System.Diagnostics.DebuggerStepThrough]
        public GadgetCommonMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal) : base(context, callerUser, empresa, sucursal)
        {

        }

        /// <summary>
        /// Uses the manager's own company, branch and user, and returns null when no gadget of that
        /// type has the given ID.
        /// </summary>
        public Commons.Interfaces.IGadget GetGadget(Commons.Interfaces.GadgetType gadgetType, long implGadget, POS pos = null)
        {
            return GetGadgetPrivate(gadgetType, implGadget, Empresa, Sucursal, CallerUser, pos).FirstOrDefault();
        }

        public List<Commons.Interfaces.IGadget> GetAllAvailableGadgets(Commons.Interfaces.GadgetType gadgetType, POS pos = null)
        {
            return GetGadgetPrivate(gadgetType, null, Empresa, Sucursal, CallerUser, pos);
        }

        private List<Commons.Interfaces.IGadget> GetGadgetPrivate(Commons.Interfaces.GadgetType gadetType, long? id, Empresa empresa, Sucursal sucursal, Usuario usuario, POS pos=null)
        {
            List<IGadget> res = new List<IGadget>();
            try
            {
                var confMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);
                var gadgets = confMgr.GetExtensionesTypes(typeof(IGadget));
                foreach (var g in gadgets)
                {
                    // GadgetBase is skipped by name, so it is never instantiated.
                    if (!g.Name.Equals("GadgetBase"))
                    {
                        // Each type needs a public constructor taking (Empresa, Sucursal, POS,
                        // Usuario, bool); without one, GetConstructor returns null and the Invoke
                        // call throws, which fails the whole lookup through the catch below.
                        var gadget = (IGadget)g.GetConstructor(new Type[] {typeof (Empresa), typeof(Sucursal), typeof(POS), typeof(Usuario), typeof(bool) })
                            .Invoke(new object[] { empresa, sucursal, pos, usuario, false });

                        // GadgetType is read from the instance by reflection, so the type is only
                        // known after the gadget has been constructed.
                        var gadType = (Commons.Interfaces.GadgetType)g.GetProperty("GadgetType").GetValue(gadget);
                        if (gadType == gadetType || gadType == Commons.Interfaces.GadgetType.All)
                        {

                            // Without an id every match is collected. With an id, the first match
                            // returns at once as a one-item list, and any remaining types are
                            // never constructed.
                            if (!id.HasValue)
                                res.Add(gadget);
                            else if (gadget.GadgetID == id.Value)
                                return new List<IGadget>() { gadget };
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from discovery, constructors or property reads all end up here, with the
                // original exception kept as the inner exception.
                string errorMessageTecnico = ResourceHelper.GetExceptionMsg("GetGadgetException");
                throw new BusinessException(errorMessageTecnico, ex, ExceptionType.TechnicalException);
            }

            return res;
        }
    }
}
