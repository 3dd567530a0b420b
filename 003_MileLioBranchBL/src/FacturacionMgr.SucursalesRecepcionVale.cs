/*
 * Builds the list of branches whose vouchers the current branch accepts: the current branch itself
 * first, followed by the branches in its AutorizaVales2 relation. It also tests a single branch ID
 * against that list, which is rebuilt on every test.
 */
using System;
using MileLio.Common.BL;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Branch.BL
{
    public partial class FacturacionMgr
    {
        internal List<Sucursal> SucursalesAutorizadasRecepcionVale()
        {
            if (Sucursal == null)
                throw new ErrorDeProgramacionException("No se puede llamar a 'SucursalesAutorizadasRecepcionVale' con Sucursal en null");

            var result = new List<Sucursal>();

            // Single throws when no row, or more than one row, has the current branch ID.
            Sucursal sucursal = Context.EmptySucursalSet
                .Include(x => x.AutorizaVales2)
                .Single(x => x.IDSucursal == Sucursal.ID);
                

            result.Add(sucursal); //Agrego la misma sucursal

            result.AddRange(sucursal.AutorizaVales2.ToList());

            return result;
        }

        internal bool SucursalAutorizadaRecepcionVale(EntityID<Sucursal> idSucursal)
        {
            if (idSucursal == null)
                throw new ArgumentNullException("idSucursal");

            return this.SucursalesAutorizadasRecepcionVale().Select(x => x.IDSucursal).Contains(idSucursal.ID);
        }
    }
}
