using System.IO;
using PathologicalGames;
using Soomla.Store;
using UnityEngine;
using Xunit;

// One class: the stand-ins hold static state, and xunit runs one class's tests one after another.
public class GameMenuTests {
	GameMenuManager menu;
	StringWriter log = new StringWriter();

	public GameMenuTests(){
		// Sends the stubs' Debug.Log output into this test's writer, so the test can assert on the
		// lines that were logged.
		System.Console.SetOut(log);
		// These reset static values that an earlier test may have changed: pausing sets timeScale
		// to 0, signing in leaves authenticated true, and the sound test saves a pref.
		Time.timeScale=1;
		Social.localUser.authenticated=false;
		PlayerPrefs.SetInt("sound",1);
		menu=Scene.Build();
		menu.Start();
	}

	int Chips(){
		return StoreInventory.GetItemBalance("chips_currency_id");
	}

	/// <summary>
	/// The three in-game controls; tests check that none (DoesNotContain true) or all
	/// (DoesNotContain false) are shown.
	/// </summary>
	bool[] Hud(){
		return new[]{menu.PauseButton.activeSelf,menu.scorePanel.activeSelf,menu.flyButton.gameObject.activeSelf};
	}

	[Fact]
	public void StartShowsBalanceZeroScoresAndSavedSound(){
		StoreInventory.GiveItem("chips_currency_id",5);
		PlayerPrefs.SetInt("sound",0);
		// Start is called again after the balance and pref change, so the check shows that Start
		// reads both.
		menu.Start();
		Assert.Equal(Chips().ToString(),menu.TotalChipsLabel.text);
		Assert.Equal("0 0",menu.coinsLabel.text+" "+menu.distanceLabel.text);
		Assert.Equal(0,AudioListener.volume);
		Assert.Equal("MainMenu-MusicOff",menu.musicButton.spriteName);
	}

	[Fact]
	public void UpdateFollowsPlayerAndEnablesFlyOnFullMeter(){
		menu.playerController.CoinsCollected=3;
		menu.playerController.distance=40;
		menu.Update();
		Assert.Equal("3 40",menu.coinsLabel.text+" "+menu.distanceLabel.text);
		// A meter at 0 leaves fly disabled, while a meter at 1 turns it on in the next Update.
		Assert.False(menu.flyButton.isEnabled);
		menu.playerController.flyMeter.value=1;
		menu.Update();
		Assert.True(menu.flyButton.isEnabled);
	}

	[Theory]
	[InlineData(PlayerState.Bike)]
	[InlineData(PlayerState.Jumper)]
	[InlineData(PlayerState.Mech)]
	public void FlyButtonOffWhileRiding(PlayerState state){
		menu.playerController.flyMeter.value=1;
		GeneratorManager.instance.playerCurrentState=state;
		menu.Update();
		Assert.False(menu.flyButton.isEnabled);
	}

	[Fact]
	public void SoundButtonTogglesAndSaves(){
		menu.SoundButton();
		Assert.Equal(0,AudioListener.volume);
		Assert.Equal("MainMenu-MusicOff",menu.musicButton.GetComponent<UIButton>().normalSprite);
		menu.SoundButton();
		Assert.Equal(1,AudioListener.volume);
		Assert.Equal("MainMenu-MusicOn",menu.musicButton.spriteName);
		Assert.Equal(1,PlayerPrefs.GetInt("sound",0));
	}

	[Fact]
	public void PauseStopsTimeAndShowsPausePanel(){
		menu.PauseGame();
		Assert.Equal(0,Time.timeScale);
		Assert.DoesNotContain(true,Hud());
		Assert.True(menu.pausePanel.activeSelf);
		// Menus[4] is the Pause list, and the stub PlayForward jumps straight to 1.
		Assert.All(menu.Menus[4].Tweens,tween => Assert.Equal(1,tween.tweenFactor));
	}

	[Fact]
	public void ResumeCountsDownWhileStoppedThenRestoresTime(){
		// A value other than 1 shows that resuming restores the time scale from before the pause,
		// not a fixed 1.
		Time.timeScale=0.8f;
		menu.PauseGame();
		menu.resumeGame();
		UILabel count=menu.countDownText.GetComponent<UILabel>();
		string shown="";
		// The countdown changes while timeScale is 0, and the stub then leaves Time.time frozen,
		// so it cannot be timed by WaitForSeconds. Each new label text is added once, which gives
		// Ready321 over 4 seconds of real time.
		for(int i=0;i<40;i++){
			if(menu.countDownText.activeSelf && !shown.EndsWith(count.text)){
				shown+=count.text;
				Assert.Equal(0,Time.timeScale);
			}
			Scene.Run(menu,1);
		}
		Assert.Equal("Ready321",shown);
		Assert.False(menu.pausePanel.activeSelf);
		Assert.Contains("Interstitial shown",log.ToString());
		Assert.Equal(0.8f,Time.timeScale);
		Assert.DoesNotContain(false,Hud());
	}

	[Fact]
	public void FlyLetsThePlayerFly(){
		menu.fly();
		Assert.True(menu.playerController.canFly);
	}

	[Fact]
	public void LeavingPausedRunLoadsLevelWithTimeRunning(){
		menu.PauseGame();
		menu.pauseButtonRestart();
		Scene.Run(menu,15);
		// Leaving a paused run must restore timeScale to 1 before the level loads.
		Assert.Equal("1 levelLoading",Time.timeScale+" "+Application.loadedLevelName);
		menu.PauseGame();
		menu.pauseHomeButton();
		Scene.Run(menu,15);
		Assert.Equal("1 StartLoading",Time.timeScale+" "+Application.loadedLevelName);
	}

	[Fact]
	public void GameOverAddsCoinsReportsScoreAndShowsPanel(){
		// Signing in first lets GameOver report a score; the callback is ignored.
		Social.localUser.Authenticate(success => {});
		int chips=Chips();
		menu.playerController.CoinsCollected=12;
		menu.playerController.distance=340;
		menu.GameOver();
		Assert.Equal("12 340",menu.gameOverCoinsLabel.text+" "+menu.GameOverDistanceLabel.text);
		// The 12 collected coins are added to the chip balance read just before.
		Assert.Equal((chips+12).ToString(),menu.TotalChipsLabel.text);
		Assert.Contains("Score 364 reported to YOUR_LEADERBOARD_ID",log.ToString());
		Scene.Run(menu,30);
		Assert.DoesNotContain(true,Hud());
		Assert.True(menu.gameOverPanel.activeSelf);
		// The one obstacle that Build put in the pool has been despawned.
		Assert.Empty(PoolManager.Pools["spawnableobjects"].spawned);
		Assert.False(GeneratorManager.instance.AudioSource.activeSelf);
	}

	[Fact]
	public void GameOverReportsNoScoreWhenNotSignedIn(){
		menu.GameOver();
		Scene.Run(menu,30);
		// The constructor leaves the player signed out, so GameOver logs no report.
		Assert.DoesNotContain("reported",log.ToString());
	}

	[Fact]
	public void AfterGameOverPlayAgainOrGoHome(){
		menu.playAgain();
		Scene.Run(menu,15);
		Assert.Contains("Interstitial shown",log.ToString());
		Assert.Equal("levelLoading",Application.loadedLevelName);
		menu.HomeButton();
		Scene.Run(menu,15);
		Assert.Equal("StartLoading",Application.loadedLevelName);
	}

	[Fact]
	public void StoreOpensOnRidesSwitchesTabsAndGoesBack(){
		// All Game Over tweens are set to 1 first; after storeButton only the first, the Chips
		// Label, is still at 1.
		foreach(UITweener tween in menu.Menus[0].Tweens) tween.PlayForward();
		menu.storeButton();
		Scene.Run(menu,10);
		Assert.True(menu.storePanel.activeSelf && menu.ridesPanel.activeSelf && !menu.coinsPanel.activeSelf);
		Assert.Equal(new float[]{1,0},menu.Menus[0].Tweens.ConvertAll(tween => tween.tweenFactor));
		menu.StoreCoinsButton();
		Scene.Run(menu,10);
		Assert.True(menu.coinsPanel.activeSelf && !menu.ridesPanel.activeSelf);
		menu.StoreRidesButton();
		Scene.Run(menu,10);
		Assert.True(menu.ridesPanel.activeSelf && !menu.coinsPanel.activeSelf);
		menu.StoreBackButton();
		Scene.Run(menu,15);
		Assert.True(menu.gameOverPanel.activeSelf && !menu.storePanel.activeSelf);
		Assert.Equal(new float[]{0,0},menu.Menus[2].Tweens.ConvertAll(tween => tween.tweenFactor));
		// Going back reverses the Rides tweens but keeps the delays that Build set.
		Assert.Equal(new float[]{0.1f,0.2f},menu.Menus[2].Tweens.ConvertAll(tween => tween.delay));
	}

	[Fact]
	public void StoreBackFromCoinsTab(){
		menu.storeButton();
		Scene.Run(menu,10);
		menu.StoreCoinsButton();
		Scene.Run(menu,10);
		menu.StoreBackButton();
		Scene.Run(menu,15);
		// Menus[3] is the Coins list, reversed when leaving from the coins tab.
		Assert.Equal(new float[]{0,0},menu.Menus[3].Tweens.ConvertAll(tween => tween.tweenFactor));
		Assert.True(menu.gameOverPanel.activeSelf && !menu.storePanel.activeSelf);
	}

	[Fact]
	public void PurchasePaysInChipsOrShowsInsufficientCoins(){
		// Adds enough chips to cover the price of 100 that Build set, whatever earlier tests
		// spent.
		StoreInventory.GiveItem("chips_currency_id",100);
		int chips=Chips();
		int rides=StoreInventory.GetItemBalance("bike_ride_id");
		menu.purchase("bike_ride_id");
		Assert.Equal((chips-100).ToString(),menu.TotalChipsLabel.text);
		Assert.Equal(rides+1,StoreInventory.GetItemBalance("bike_ride_id"));
		// One chip above the balance makes the stub BuyItem throw before any debit, so the balance
		// stays at chips-100 and the menu logs Insufficient Coins.
		StoreInventory.Prices["bike_ride_id"]=Chips()+1;
		menu.purchase("bike_ride_id");
		Assert.Contains("Insufficient Coins",log.ToString());
		Assert.Equal(chips-100,Chips());
	}

	[Fact]
	public void RestorePurchaseRestoresNothing(){
		int chips=Chips();
		int rides=StoreInventory.GetItemBalance("bike_ride_id");
		// The stub restore logs only, so both balances stay the same.
		menu.restorePurchase();
		Assert.Contains("Restore transactions",log.ToString());
		Assert.Contains("Inventory refreshed",log.ToString());
		Assert.Equal(chips+" "+rides,Chips()+" "+StoreInventory.GetItemBalance("bike_ride_id"));
	}

	[Fact]
	public void LeaderboardSignsInAndShowsBoard(){
		menu.LeaderboardButton();
		Assert.True(Social.localUser.authenticated);
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID shown",log.ToString());
	}

	[Fact]
	public void ApplicationExitQuits(){
		menu.ApplicationExit();
		Assert.Contains("Application quit",log.ToString());
	}
}
