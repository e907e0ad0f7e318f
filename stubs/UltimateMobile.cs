// Stand-in for the billing plug-in (UM_* and UltimateMobileSettings). No store is reached: a
// purchase answers unpaid unless a test's own call has set AnswerPaid. The product list is read
// from Resources/UltimateMobileSettings.txt beside the program, one product id a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public class UM_InAppProduct
{
	public string id;
}

public class UM_PurchaseResult
{
	public bool isSuccess;
	public UM_InAppProduct product;
}

public class UM_InAppClient
{
	public event Action<UM_PurchaseResult> OnPurchaseFinished;
	public bool IsConnected { get; private set; }

	/// <summary>Only a test sets this; the store then answers paid.</summary>
	public bool AnswerPaid;

	public void Connect() => IsConnected = true;

	public void Purchase(string productId)
	{
		var product = UltimateMobileSettings.Instance.InAppProducts.FirstOrDefault(p => p.id == productId);
		OnPurchaseFinished?.Invoke(new UM_PurchaseResult { isSuccess = IsConnected && AnswerPaid && product != null, product = product });
	}
}

public static class UM_InAppPurchaseManager
{
	public static UM_InAppClient Client { get; private set; } = new UM_InAppClient();

	/// <summary>A new, unconnected client that answers unpaid; for the host and the tests.</summary>
	public static void Reset() => Client = new UM_InAppClient();
}

public class UltimateMobileSettings
{
	static UltimateMobileSettings instance;
	public List<UM_InAppProduct> InAppProducts = new List<UM_InAppProduct>();

	public static UltimateMobileSettings Instance
	{
		get
		{
			if (instance != null) return instance;
			instance = new UltimateMobileSettings();
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", "UltimateMobileSettings.txt");
			if (File.Exists(file))
				foreach (var line in File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.Length > 0))
					instance.InAppProducts.Add(new UM_InAppProduct { id = line });
			return instance;
		}
	}
}
