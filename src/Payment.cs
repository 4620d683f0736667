/// <summary>
/// Wraps the billing service. Init registers purchase and restore callbacks, and coin products are
/// named "Coins" followed by the count. A paid purchase either turns advertising off or parses that
/// count back out of the product name, adds the coins and saves the player. Unpaid purchases are
/// ignored, and restores handle only the advertising product.
/// </summary>
public class Payment
{
	public const string ADVERTISEMENT_OFF = "AdMobOff";
	public const string COINS = "Coins";

	public static void Init()
	{
		Billing.Init(onPurchase, onRestore);
	}

	public static void Buy(string product)
	{
		Billing.Purchase(product);
	}

	public static void BuyCoins(int count)
	{
		Buy(COINS + count);
	}

	public static void Restore()
	{
		Billing.Restore();
	}

	static void onPurchase(string product, bool paid)
	{
		if (!paid)
		{
			return;
		}

		if (product == ADVERTISEMENT_OFF)
		{
			AdvertisementOff();
		}
		else if (product.StartsWith(COINS))
		{
			Player.SetCoins(int.Parse(product.Substring(COINS.Length)));
			Player.Save();
		}
	}

	static void onRestore(string product)
	{
		if (product == ADVERTISEMENT_OFF)
		{
			AdvertisementOff();
		}
	}

	static void AdvertisementOff()
	{
		Player.mAdvertisementOff = true;
		AdMob.Off();
		Player.Save();
	}
}
