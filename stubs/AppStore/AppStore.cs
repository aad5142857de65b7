// Stands in for the app store's in-app billing service, which is not rebuilt here. It answers
// every purchase unpaid and owns nothing, unless a test's own call has set PaysForTests.
using System.Collections.Generic;

public static class AppStore
{
	static bool open = false;
	static HashSet<string> owned = new HashSet<string>();

	/// <summary>
	/// Only a test sets this: then a purchase is answered paid and its product is owned.
	/// </summary>
	public static bool PaysForTests = false;

	public static void Open()
	{
		open = true;
	}

	public static void Close()
	{
		open = false;
	}

	public static bool IsOwned(string product)
	{
		return open && owned.Contains(product);
	}

	public static bool Buy(string product)
	{
		if(!open || !PaysForTests)
		{
			return false;
		}
		owned.Add(product);
		return true;
	}
}
