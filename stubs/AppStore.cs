// Stand-in for the app store's in-app billing: nothing can be bought here, so a purchase or a restore answers unpaid.
using System;

public static class AppStore
{
	// Only a test's own call sets it.
	internal static bool paid;

	public static bool Buy (string item) => Answer ("buy " + item);
	public static bool Restore (string item) => Answer ("restore " + item);

	static bool Answer (string request)
	{
		Console.WriteLine ("store: " + request + (paid ? ": paid" : ": unpaid"));
		return paid;
	}
}
