// Stand-in for Boo.Lang's runtime (no registry serves it): the string concatenation that the scripts call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(object left, object right) => string.Concat(left, right);
    }
}
