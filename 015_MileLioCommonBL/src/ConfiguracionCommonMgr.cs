using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Common.BL
{
    public class ConfiguracionCommonMgr : BLManager
    {
        public ConfiguracionCommonMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal) : base(context, callerUser, empresa, sucursal)
        {
        }
    }
}
