/*
 * Exposes a single read-only Version value, named for an application update.
 */
using System;

namespace MileLio.Commons.Interfaces
{
    public interface IPrincipalUtil
    {
        Version AppUpdateingVersion { get; }
    }
}
