// Stands in for the store's in-app billing plug-in: no store; it refuses every purchase unless a test has set mPaid, and restores only what it confirmed
using System;
using System.Collections.Generic;

public static class Billing
{
	public static bool mPaid;
	public static List<string> mConfirmed = new List<string>();

	static Action<string, bool> mOnPurchase;
	static Action<string> mOnRestore;

	public static void Init(Action<string, bool> onPurchase, Action<string> onRestore)
	{
		mOnPurchase = onPurchase;
		mOnRestore = onRestore;
	}

	public static void Purchase(string product)
	{
		if (mPaid)
		{
			mConfirmed.Add(product);
		}
		mOnPurchase(product, mPaid);
	}

	public static void Restore()
	{
		foreach (string product in mConfirmed.ToArray())
		{
			mOnRestore(product);
		}
	}
}
