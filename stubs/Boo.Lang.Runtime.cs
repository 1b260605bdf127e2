// Stand-in for Boo.Lang's runtime (Boo.Lang.Runtime), which no registry serves here: only the string
// join that src/ calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) => lhs + rhs;
	}
}
