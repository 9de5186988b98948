// The tween path, the services panel, in-app purchase and the screen helpers.
using Holoville.HOTween.Path;
using SelteMex;
using UnityEngine;
using Xunit;

public class ServicesTests : SceneTest
{
	[Fact]
	public void PathCubeRunsItsPathInTwoSecondsFacingItsWay()
	{
		GameObject cube = Make("Cube");
		// The path is 10 + 10 = 20 units long. The expected points match an even pace over two
		// seconds: after 0.5 s the cube is at (0, 0, 5) facing +z, and after 2.1 s it has stopped
		// at the end facing +x.
		cube.AddComponent<HOPath>().points = new[] { new Vector3(0, 0, 0), new Vector3(0, 0, 10), new Vector3(10, 0, 10) };
		Add<HOPathDemoBrain>("Brain").CubeTrans1 = cube.transform;
		Host.Step();
		Host.Run(0.5f);
		Assert.Equal(new Vector3(0, 0, 5).ToString(), cube.transform.position.ToString());
		Assert.Equal(0f, cube.transform.eulerAngles.y, 2);
		Host.Run(1.6f);
		Assert.Equal(new Vector3(10, 0, 10).ToString(), cube.transform.position.ToString());
		Assert.Equal(90f, cube.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void EveryServicesButtonReachesItsService()
	{
		MelrovikAds.init(null);
		Add<PelderixAdExampleScript>("Services");
		Host.Step();
		// The buttons form a 3 by 5 grid at x 10 + 130·column and y 100 + 90·row, and each click
		// lands 50 and 40 inside its button; column 1, row 2 is clicked at (190, 320).
		for (int column = 0; column < 3; column++)
			for (int row = 0; row < 5; row++)
				GuiClick(10 + 130 * column + 50, 100 + 90 * row + 40);
		// Exactly five interstitials are expected, in this order.
		Assert.Equal(new[] { "MainMenu", "BackToMenu", "Pause", "GamePlay", "GamePlay1" }, MelrovikAds.interstitials);
		foreach (string service in new[] { "Sign In Failed....", "GooglePlay leaderboard LEADERBOARD_KILL_BOARD", "GooglePlay achievements",
			"GooglePlay achievement ACHIEVEMENT_6", "GooglePlay score 99999", "MelrovikAds screen MainMenu", "MelrovikAds event Category CLicked",
			"MelrovikAds transaction Category Action Label 20", "MelrovikAds invite New Game", "User Incentivize Call Back" })
			Assert.True(Logged(service), service);
	}

	[Fact]
	public void PurchasesGoOnlyToMappedSkusAndAPaidOneIsConsumedBeforeTheGameIsTold()
	{
		GameObject store = Make("Store");
		// The store stays inactive while its SKUs are set, so the list is already in place when
		// activation starts it up.
		store.SetActive(false);
		store.AddComponent<TorlaRa.AndroidInAppPurchases>().SKUs = new[] { "coins" };
		store.SetActive(true);
		GameObject shop = Make("Shop");
		shop.SetActive(false);
		BusSelectionScript buyer = shop.AddComponent<BusSelectionScript>();
		buyer.buses = Make("Buses");
		Make("Bus1", 0, 0, 0, buyer.buses);
		buyer.lockedImg = Make("Locked");
		Host.Step();
		// Payments are not yet accepted, so this purchase is declined.
		TorlaRa.AndroidInAppPurchases.PurchaseItem("coins", buyer);
		Assert.True(Logged("purchaseFailedEvent Failed. With Error::payment declined"));
		OnePF.OpenIAB.acceptPaymentsForTests = true;
		// An unmapped SKU fails even with payments accepted, and the bus stays locked.
		TorlaRa.AndroidInAppPurchases.PurchaseItem("gems", buyer);
		Assert.True(Logged("purchaseFailedEvent Failed. With Error::SKU gems is not mapped"));
		Assert.True(buyer.lockedImg.activeSelf);
		TorlaRa.AndroidInAppPurchases.PurchaseItem("coins", buyer);
		// The order shows that the purchase is consumed before the buyer's success callback runs;
		// the Events and PurchaseItem lines are filtered out.
		Assert.Equal(new[] { "InAppPurchases::QueryInventory", "InAppPurchases::consumeProduct", "InAppPurchases::callbackObj.PurchaseSuccessful" },
			Host.log.FindAll(l => l.StartsWith("InAppPurchases::") && !l.Contains("Events") && !l.Contains("PurchaseItem")));
		Assert.Equal(1, PlayerPrefs.GetInt("Bus1"));
		Assert.False(buyer.lockedImg.activeSelf);
	}

	[Fact]
	public void LayoutValuesScaleToTheScreenTheBackgroundFillsItAndTheDemoBoxIsCentred()
	{
		Host.screenWidth = 1920;
		Host.screenHeight = 1080;
		// At 1920 by 1080 the expected values give an x factor of 960 / 480 = 2 and a y factor of
		// 540 / 320 = 1.6875.
		Assert.Equal(960f, Utils.getX(480));
		Assert.Equal(540f, Utils.getY(320));
		Assert.Equal(118.5f, Utils.getMultiResX(100), 1);
		GameObject background = Make("Background");
		background.tag = "bg1";
		background.AddComponent<GUITexture>();
		Add<CarSelectionSceneMultiresolution>("Multiresolution");
		Add<DemoScript>("Demo").guiSkin = new GUISkin();
		Host.Step();
		Assert.Equal(new Rect(-960, -540, 1920, 1080).ToString(), background.guiTexture.pixelInset.ToString());
		// The 200-wide box at x 860 sits at (1920 - 200) / 2, centred across the screen.
		Assert.True(Drawn("TextArea Click Here (x:860, y:50, width:200, height:30)"));
	}
}
