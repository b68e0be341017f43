// Stand-in for the billing plug-in's manager: no store can be had, so it answers unpaid. Every
// purchase fails; nothing adds coins or marks a paying user.
using System;

public static class GameBillingManagerExample
{
	public static void init()
	{
		Console.WriteLine("Billing ready");
	}

	public static void purchase(string productId)
	{
		Console.WriteLine("Purchase refused: " + productId);
	}
}
