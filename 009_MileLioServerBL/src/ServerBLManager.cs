/*
 * Shared base for server-side business managers. It adds nothing to BLManager and only passes the
 * context, user, company and branch to the base constructor.
 */
using System.Diagnostics;
using MileLio.Common.BL;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Server.BL
{
    internal abstract class ServerBLManager : BLManager
    {
        [DebuggerStepThrough]
        internal ServerBLManager(MileLioEntities context, Usuario usuario, Empresa empresa, Sucursal sucursal)
            : base(context, usuario, empresa, sucursal)
        {
        }
    }
}
