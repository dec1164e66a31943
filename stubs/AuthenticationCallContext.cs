// Stand-in for the maker's sign-in framework (CALBEREL.Atlas.Security), which is not rebuilt:
// the calling thread's authentication context is its principal.
using System.Threading;

namespace CALBEREL.Atlas.Security
{
    public static class AuthenticationCallContext
    {
        public static void DeleteContext()
        {
            Thread.CurrentPrincipal = null;
        }
    }
}
