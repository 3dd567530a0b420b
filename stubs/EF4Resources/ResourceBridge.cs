// Stand-in for the resources that Mono's System.Data.Entity (Entity Framework 4) should carry and does not:
// Mono raises AppDomain.ResourceResolve when EF4 misses one, and this assembly, which embeds them under
// the same names (see EF4Resources.csproj), answers.
using System;
using System.Reflection;

namespace EF4Resources
{
    public static class ResourceBridge
    {
        static bool registered;

        public static void Register()
        {
            if (registered) return;
            registered = true;
            var own = typeof(ResourceBridge).Assembly;
            AppDomain.CurrentDomain.ResourceResolve += (sender, e) => own.GetManifestResourceInfo(e.Name) != null ? own : null;
        }
    }
}
