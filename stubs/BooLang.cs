// Stand-in for Boo.Lang (Boo.Lang.Runtime.RuntimeServices), which no registry here serves: the one
// member that the scripts of src/ call. It is not the library; see README.md.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Joins the text and the number, as Boo's + does.</summary>
		public static string op_Addition(string lhs, int rhs) => lhs + rhs;
	}
}
