/*
 * Stand-in for the Google Play billing plug-in (a billing service is not rebuilt). It answers
 * unpaid: a purchase is printed as not paid and no event is raised. Only test code raises the
 * manager's events.
 */
using System;
using System.Collections.Generic;

public static class GoogleIAB
{
	public static void init (string publicKey)
	{
		Console.WriteLine ("GoogleIAB.init");
	}

	public static void purchaseProduct (string sku)
	{
		Console.WriteLine ("GoogleIAB.purchaseProduct " + sku + ": not paid");
	}

	public static void consumeProduct (string sku)
	{
		Console.WriteLine ("GoogleIAB.consumeProduct " + sku);
	}
}

public static class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
}

public class GooglePurchase
{
	public string productId { get; set; }
}

public class GoogleSkuInfo
{
}
