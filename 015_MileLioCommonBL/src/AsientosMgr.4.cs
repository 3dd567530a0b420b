using System.Linq.Expressions;
using System.Web;
using System.Data.Objects;
using System.Transactions;

using MileLio.Entities;
using MileLio.Commons;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using Microsoft.Extensions.Logging;
using MileLio.Common.BL;

namespace MileLio.Common.BL
{
    internal partial class AsientosMgr : BLManager
    {
    }
}
