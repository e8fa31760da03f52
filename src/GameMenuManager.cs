using Soomla.Store;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameMenuManager : MonoBehaviour {
	public PlayerController playerController;
	public GameObject TextPanel;
	public UIButton flyButton;
	public UISprite musicButton;
	public GameObject PauseButton;
	public GameObject countDownText;
	public GameObject gameOverPanel;
	public GameObject gameOverbackground;
	public GameObject pausePanel;
	public GameObject storePanel;
	public GameObject ridesPanel;
	public GameObject coinsPanel;
	public GameObject scorePanel;
	public List<TweensList> Menus = new List<TweensList>();

	public UILabel TotalChipsLabel;
	public UILabel distanceLabel;
	public UILabel coinsLabel;
	public UILabel gameOverCoinsLabel;
	public UILabel GameOverDistanceLabel;
	
	float savedTimeScaleValue;
	bool soundEnabled = true;
	bool canShowAds=true;
	List<float> delayList = new List<float>();
	
	public void purchase(string ID)
	{
		 try { StoreInventory.BuyItem(ID); } 
		catch (InsufficientFundsException)
		 {
				new MobileNativeMessage("Insufficient Coins","You don't have enough coins ");
		 }
				
					
	}
	
	public void restorePurchase()
	{
		SoomlaStore.RestoreTransactions();
		SoomlaStore.RefreshInventory();
	}
	
	public void ApplicationExit(){
		Application.Quit();
	}

	public void LeaderboardButton(){
#if UNITY_ANDROID
		GooglePlayGames.BasicApi.PlayGamesClientConfiguration config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder ().Build ();
		GooglePlayGames.PlayGamesPlatform.InitializeInstance (config);
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		GooglePlayGames.PlayGamesPlatform.Activate ();

		Social.localUser.Authenticate (
			(bool success) => {
				if (success) {
					GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI ("YOUR_LEADERBOARD_ID");					
				} else {
					Debug.Log ("Authentication failed");
				}
			}
		);
#endif
	}

	public void SoundButton(){
		if(PlayerPrefs.GetInt("sound",1)==1){
			AudioListener.volume=0;
			musicButton.spriteName="MainMenu-MusicOff";
			musicButton.GetComponent<UIButton>().normalSprite="MainMenu-MusicOff";
			
			PlayerPrefs.SetInt("sound",0);
		}
		else{
			AudioListener.volume=1;
			musicButton.spriteName="MainMenu-MusicOn";
			musicButton.GetComponent<UIButton>().normalSprite="MainMenu-MusicOn";
			PlayerPrefs.SetInt("sound",1);
			
		}
	}
	
	public void PauseGame(){
		StartCoroutine(pauseGameDelay());
	}
	
	IEnumerator pauseGameDelay(){
		savedTimeScaleValue=Time.timeScale;
		Time.timeScale=0;
		PauseButton.SetActive(false);
		scorePanel.SetActive(false);
		flyButton.gameObject.SetActive(false);
		pausePanel.SetActive(true);
		foreach(UITweener item in Menus[4].Tweens)
		{
			item.PlayForward();
		}
		yield return new WaitForSeconds(0f);
	}
	
	public void resumeGame(){
		StartCoroutine(resumeGameDelay());
	}
	
	IEnumerator resumeGameDelay(){
		foreach(UITweener item in Menus[4].Tweens)
		{
			item.PlayReverse();
		}
		yield return StartCoroutine(WaitForRealSeconds(1));
		
		pausePanel.SetActive(false);
		AdManager.instance.showInterstialAd();
		StartCoroutine(countDown());
		
		
	}
	
	IEnumerator countDown(){
		print("2");
		countDownText.SetActive(true);
		countDownText.GetComponent<UILabel>().text="Ready";
		yield return StartCoroutine(WaitForRealSeconds(0.3f));
		
		countDownText.GetComponent<UILabel>().text="3";		
		yield return StartCoroutine(WaitForRealSeconds(0.3f));
		
		countDownText.GetComponent<UILabel>().text="2";
		
		yield return StartCoroutine(WaitForRealSeconds(0.3f));
		countDownText.GetComponent<UILabel>().text="1";
		
		yield return StartCoroutine(WaitForRealSeconds(0.3f));
		
		
		Time.timeScale=savedTimeScaleValue;
		countDownText.SetActive(false);
		PauseButton.SetActive(true);
		scorePanel.SetActive(true);
		flyButton.gameObject.SetActive(true);
	}
	
	public void fly(){
		playerController.canFly=true;
	}

	public void pauseButtonRestart(){
		StartCoroutine(pauseButtonRestartDelay());
	}
	
	IEnumerator pauseButtonRestartDelay(){
		foreach(UITweener item in Menus[4].Tweens)
		{
			item.PlayReverse();
		}
		yield return StartCoroutine(WaitForRealSeconds(1));
		
		Time.timeScale=1;
		Application.LoadLevel("levelLoading");
	}
	
	public void pauseHomeButton(){
		StartCoroutine(pauseHomeButtonDelay());
	}
	
	IEnumerator pauseHomeButtonDelay(){
		foreach(UITweener item in Menus[4].Tweens)
		{
			item.PlayReverse();
		}

		yield return StartCoroutine(WaitForRealSeconds(1));
		
		Time.timeScale=1;
		Application.LoadLevel("StartLoading");
	}

	public void GameOver(){
		Time.timeScale=1;
		gameOverCoinsLabel.text=playerController.CoinsCollected.ToString();
		GameOverDistanceLabel.text=playerController.distance.ToString();

		StoreInventory.GiveItem("chips_currency_id", playerController.CoinsCollected);

		int totalScore =playerController.distance+(playerController.CoinsCollected*2);
#if UNITY_ANDROID	
	if (Social.localUser.authenticated) {
			Social.ReportScore (totalScore, "YOUR_LEADERBOARD_ID", (bool success) => {
			if (success) {
				Debug.Log ("score posted");			
			} else {
				Debug.Log ("score Not posted");
			}
		} );
	}			
#endif
		StartCoroutine(GameOverScreenDelay());
	}
	IEnumerator GameOverScreenDelay(){
		yield return new WaitForSeconds(1.5f);
		PauseButton.SetActive(false);
		scorePanel.SetActive(false);
		flyButton.gameObject.SetActive(false);
		gameOverPanel.SetActive(true);
		gameOverbackground.SetActive(true);
		gameOverbackground.GetComponent<TweenAlpha>().PlayForward();
		yield return new WaitForSeconds(0.2f);
		foreach(UITweener item in Menus[0].Tweens)
		{
			item.PlayForward();
		}
		
		PathologicalGames.PoolManager.Pools["spawnableobjects"].DespawnAll();
		AdManager.instance.showInterstialAd();
		yield return new WaitForSeconds(0.5f);
		GeneratorManager.instance.AudioSource.SetActive(false);
	}
	
	public void playAgain(){
		AdManager.instance.showInterstialAd();
		StartCoroutine(playAgainDelay());
	}
	IEnumerator playAgainDelay(){
		foreach(UITweener item in Menus[0].Tweens)
		{
			item.PlayReverse();
		}
		yield return new WaitForSeconds(1);
		Application.LoadLevel("levelLoading");
	}
	public void HomeButton(){
		StartCoroutine(HomeButtonDelay());
	}
	IEnumerator HomeButtonDelay(){
		foreach(UITweener item in Menus[0].Tweens)
		{
			item.PlayReverse();
		}
		yield return new WaitForSeconds(1);
		Application.LoadLevel("StartLoading");
	}
	
	public void storeButton(){
		StartCoroutine(storeButtonDelay());
	}
	
	IEnumerator storeButtonDelay(){
		delayList.Clear();
		foreach(UITweener item in Menus[0].Tweens)
		{
			if(item.gameObject.name!="Chips Label")
				item.PlayReverse();
		}
		
		foreach(UITweener item in Menus[2].Tweens)
		{
			delayList.Add(item.delay);
		}
		
		yield return new WaitForSeconds(0f);
		coinsPanel.SetActive(false);
		storePanel.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		AdManager.instance.showInterstialAd();
		ridesPanel.SetActive(true);
	}
	
	public void StoreRidesButton(){
		StartCoroutine(StoreRidesButtonDelay());
	}
	
	IEnumerator StoreRidesButtonDelay(){
		foreach(UITweener item in Menus[3].Tweens)
		{
			float temp=item.delay;
			item.delay=0;
			item.PlayReverse();
			item.delay=temp;
		}
		
		yield return new WaitForSeconds(0.5f);
		ridesPanel.SetActive(true);
		foreach(UITweener item in Menus[2].Tweens)
		{
			item.delay=0;
			item.PlayForward();
		}
		coinsPanel.SetActive(false);
	}
	
	public void StoreCoinsButton(){
		StartCoroutine(StoreCoinsButtonDelay());
	}
	
	IEnumerator StoreCoinsButtonDelay(){
		foreach(UITweener item in Menus[2].Tweens)
		{
			item.delay=0;
			item.PlayReverse();
		}
		yield return new WaitForSeconds(0.5f);
		coinsPanel.SetActive(true);
		foreach(UITweener item in Menus[3].Tweens)
		{
			item.delay=0;
			item.PlayForward();
		}		
		ridesPanel.SetActive(false);
	}
	
	public void StoreBackButton(){
		StartCoroutine(StoreBackButtonDelay());
	}
	
	IEnumerator StoreBackButtonDelay(){
		if(coinsPanel.activeSelf){
		foreach(UITweener item in Menus[3].Tweens)
		{
			float temp=item.delay;
			item.delay=0;
			item.PlayReverse();
			item.delay=temp;
		}}
		else if(ridesPanel.activeSelf){
			foreach(UITweener item in Menus[2].Tweens)
			{
				float temp=item.delay;
				item.delay=0;
				item.PlayReverse();
				item.delay=temp;
			}
		}
		yield return new WaitForSeconds(0.3f);
		
		foreach(UITweener item in Menus[1].Tweens)
		{
			float temp=item.delay;
			item.delay=0;
			item.PlayReverse();
			item.delay=temp;
		}		
		yield return new WaitForSeconds(0.5f);
		gameOverPanel.SetActive(true);
		foreach(UITweener item in Menus[0].Tweens)
		{
			item.PlayForward();
		}
		int i=0;
		foreach(UITweener item in Menus[2].Tweens)
		{
			item.delay=delayList[i];
			i++;
		}
		yield return new WaitForSeconds(0.5f);
		storePanel.SetActive(false);
	}
	
	IEnumerator WaitForRealSeconds( float time)
	{
   		float start = Time.realtimeSinceStartup;
   		while(Time.realtimeSinceStartup < start + time)
   			{
       		yield return null;
   			}
	}
	
	private void OnCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded) {
        TotalChipsLabel.text = virtualCurrency.GetBalance().ToString();
    }
		
	public void Start () {		
		TotalChipsLabel.text = StoreInventory.GetItemBalance("chips_currency_id").ToString();
		StoreEvents.OnCurrencyBalanceChanged += OnCurrencyBalanceChanged;
		coinsLabel.text="0";
		distanceLabel.text="0";
		if(PlayerPrefs.GetInt("sound",1)==0){			
			AudioListener.volume=0;
			musicButton.spriteName="MainMenu-MusicOff";
			musicButton.GetComponent<UIButton>().normalSprite="MainMenu-MusicOff";
		}
		else{
			AudioListener.volume=1;
			musicButton.spriteName="MainMenu-MusicOn";
			musicButton.GetComponent<UIButton>().normalSprite="MainMenu-MusicOn";
			
		}
		
	}
	
	public void Update () {
		if(playerController.flyMeter.value<1 || GeneratorManager.instance.playerCurrentState==PlayerState.Bike || GeneratorManager.instance.playerCurrentState==PlayerState.Jumper || GeneratorManager.instance.playerCurrentState==PlayerState.Mech)
		{
			flyButton.isEnabled=false;
			
		}
		else
		{
			flyButton.isEnabled=true;
		}
		
		if(coinsLabel.gameObject.activeSelf){
			coinsLabel.text=playerController.CoinsCollected.ToString();
			distanceLabel.text=playerController.distance.ToString();
		}
	}
}
