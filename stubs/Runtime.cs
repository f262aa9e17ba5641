// Stand-ins for the two script-runtime namespaces that src/ imports: Boo.Lang.Runtime for its
// string + value operator, and UnityScript.Lang, which is only imported.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object op_Addition(string lhs, object rhs) { return lhs + rhs; }
	}
}

namespace UnityScript.Lang
{
	/// <summary>Empty placeholder: the namespace is imported and nothing in it is called.</summary>
	public class Placeholder { }
}
