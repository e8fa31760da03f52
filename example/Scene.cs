// The engine's part: builds the scene, starts the menu, presses buttons and runs frames.
using System;
using System.Globalization;
using PathologicalGames;
using Soomla.Store;
using UnityEngine;

public static class Scene {
	/// <summary>
	/// Creates a named object with one new T; the stub AddComponent runs Awake here, so
	/// GeneratorManager.instance and AdManager.instance are set as soon as Build adds them.
	/// </summary>
	static T Add<T>(string name) where T : Component, new(){
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// An object that starts inactive, for panels and the countdown that are shown later.
	/// </summary>
	static GameObject Hidden(string name){
		GameObject panel=new GameObject(name);
		panel.SetActive(false);
		return panel;
	}

	/// <summary>
	/// Wires up the menu and returns it unstarted, so callers call Start next. The pool and the
	/// bike ride price sit in static dictionaries, and each Build replaces them.
	/// </summary>
	public static GameMenuManager Build(){
		PlayerController player=Add<PlayerController>("Player");
		player.flyMeter=Add<UISlider>("Fly Meter");
		Add<GeneratorManager>("Generator").AudioSource=new GameObject("Audio");
		Add<AdManager>("Ad Manager");
		PoolManager.Pools["spawnableobjects"]=new SpawnPool();
		PoolManager.Pools["spawnableobjects"].spawned.Add(new GameObject("Obstacle"));
		// With a price, bike_ride_id is paid in chips; the stub treats an id without a price as an
		// unpaid app-store purchase.
		StoreInventory.Prices["bike_ride_id"]=100;

		GameMenuManager menu=Add<GameMenuManager>("Game Menu");
		menu.playerController=player;
		menu.TextPanel=new GameObject("Text Panel");
		menu.flyButton=Add<UIButton>("Fly Button");
		menu.musicButton=Add<UISprite>("Music Button");
		menu.musicButton.gameObject.AddComponent<UIButton>();
		menu.PauseButton=new GameObject("Pause Button");
		menu.countDownText=Hidden("Count Down");
		menu.countDownText.AddComponent<UILabel>();
		menu.gameOverPanel=Hidden("Game Over");
		menu.gameOverbackground=Add<TweenAlpha>("Game Over Background").gameObject;
		menu.pausePanel=Hidden("Pause");
		menu.storePanel=Hidden("Store");
		menu.ridesPanel=Hidden("Rides");
		menu.coinsPanel=Hidden("Coins");
		menu.scorePanel=new GameObject("Score");
		menu.TotalChipsLabel=Add<UILabel>("Total Chips");
		menu.distanceLabel=Add<UILabel>("Distance");
		menu.coinsLabel=Add<UILabel>("Coins Collected");
		menu.gameOverCoinsLabel=Add<UILabel>("Game Over Coins");
		menu.GameOverDistanceLabel=Add<UILabel>("Game Over Distance");
		// The lists are added in this order, so Menus[0] to Menus[4] are Game Over, Store, Rides,
		// Coins and Pause, and the tests index them that way.
		foreach(string name in new[]{"Game Over","Store","Rides","Coins","Pause"}){
			TweensList list=new TweensList();
			for(int i=1;i<=2;i++){
				UITweener tween=Add<UITweener>(name=="Game Over" && i==1 ? "Chips Label" : name+" Tween "+i);
				tween.delay=0.1f*i;
				list.Tweens.Add(tween);
			}
			menu.Menus.Add(list);
		}
		return menu;
	}

	// Frames of a tenth of a second, each calling Update as the engine does.
	public static void Run(GameMenuManager menu,int frames){
		// Update runs before each frame, so a routine resumed in one frame is seen by the next
		// Update; 30 frames are 3 seconds of real time.
		for(int i=0;i<frames;i++){
			menu.Update();
			Engine.Frame(0.1f);
		}
	}

	static string Screen(GameMenuManager menu){
		string panels="";
		foreach(GameObject panel in new[]{menu.PauseButton,menu.scorePanel,menu.pausePanel,menu.gameOverPanel,menu.storePanel,menu.ridesPanel,menu.coinsPanel})
			if(panel.activeSelf) panels+=panel.name+" ";
		return "time "+Time.timeScale+" | chips "+menu.TotalChipsLabel.text+" | coins "+menu.coinsLabel.text+" | distance "+menu.distanceLabel.text
			+" | fly "+(menu.flyButton.isEnabled ? "on" : "off")+" | "+menu.musicButton.spriteName+" | shown: "+panels+"| level "+Application.loadedLevelName;
	}

	public static void Main(string[] args){
		GameMenuManager menu=Build();
		menu.Start();
		Run(menu,30);
		Console.WriteLine("Start -> "+Screen(menu));
		foreach(string arg in args){
			// Splits on = or :, so coins=5 and coins:5 both give [coins, 5]. An argument with
			// neither is taken as a method name, and a name with no public match makes GetMethod
			// return null and Invoke throw.
			string[] parts=arg.Split('=',':');
			PlayerController player=menu.playerController;
			if(parts[0]=="coins") player.CoinsCollected=int.Parse(parts[1]);
			else if(parts[0]=="distance") player.distance=int.Parse(parts[1]);
			else if(parts[0]=="meter") player.flyMeter.value=float.Parse(parts[1],CultureInfo.InvariantCulture);
			else if(parts[0]=="state") GeneratorManager.instance.playerCurrentState=Enum.Parse<PlayerState>(parts[1]);
			else if(parts[0]=="purchase") menu.purchase(parts[1]);
			else typeof(GameMenuManager).GetMethod(arg).Invoke(menu,null);
			Run(menu,30);
			Console.WriteLine(arg+" -> "+Screen(menu));
		}
	}
}
