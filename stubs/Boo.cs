// Stand-in for the Boo runtime piece the scripts use (Boo.Lang.Hash); Boo.Lang is not served.
using System.Collections;

namespace Boo.Lang
{
	public class Hash : Hashtable
	{
	}
}
