/*
 * Runs one downhill run from the start panel to the game-over screen. Awake signs in to Google
 * Play Games, restores saved coins and picks one of three level variants. Start then shows that
 * level and sets the timer mode, and the start button begins the clock. Update advances the timer
 * and, once another script raises the static finish flag, calls GameOver, which reports the time
 * on scene 0.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class GameController : MonoBehaviour {
	public GameObject gamePanel;
	public GameObject gameOverPanel;
	public GameObject startPanel;
	public GameObject controlsUI;
	public GameObject scoreUI;
	public GameObject timerUI;
	public GoogleAnalyticsV3 googleAnalytics;


	private bool isStarted;
	/// <summary>
	/// Static so a trigger script can set it without a reference. Because it is static it also
	/// survives scene reloads, which is why Start clears it.
	/// </summary>
	public static bool downHillEnds;

	private int finalScore;
	private float driftDistance;
	private float jumpDistance;
	public Text finalScoreText;

	public Text totalCoinsText;
	private int totalCoins;

	public Text finalTimeText;

	private int currentLvl;

	public GameObject panelExit;

	public float myTimer = 0;
	public float defaultTime;
	/// <summary>
	/// Together these set the timer direction in Update: it counts up when countUp is set, counts
	/// down otherwise, and stays frozen while isCounting is false.
	/// </summary>
	public bool isCounting = false;
	public bool countUp = false;
	public Text guiText;


	//VAR LEVEL RANDOM
	private int levelRandom;
	public GameObject level1;
	public GameObject level2;
	public GameObject level3;

	public AudioSource finishSound;
	public AudioSource coinSound;
	public AudioSource bombSound;



	void Awake(){
		GooglePlayGames.BasicApi.PlayGamesClientConfiguration config = new
			GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder()
				.Build();

		PlayGamesPlatform.InitializeInstance(config);
		// recommended for debugging:
		PlayGamesPlatform.DebugLogEnabled = false;
		// Activate the Google Play Games platform
		PlayGamesPlatform.Activate();

		Social.localUser.Authenticate((bool success) => {
			if (success)
			{
				Debug.Log("Authenticated!");
			}
			else
			{
			Debug.Log("Failed to authenticate");
			}
		});
		startPanel.SetActive (true);
		currentLvl = Application.loadedLevel;

		totalCoinsText.text = "Coins: " + PlayerPrefs.GetInt ("Player Coins");
		totalCoins = PlayerPrefs.GetInt ("Player Coins");

		// Integer Range excludes the upper bound, so this yields 1, 2 or 3, matching the three
		// level objects Start enables.
		levelRandom = Random.Range (1,4);
	}

	void Start () {
		isStarted = false;
		downHillEnds = false;

		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowBannerAd();



		if(levelRandom==1){
			level1.SetActive (true);
		}
		if (levelRandom==2){
			level2.SetActive (true);
		}
		if (levelRandom==3){
			level3.SetActive (true);
		}



		// Only scene 0 counts up from defaultTime, so its final time measures elapsed time; other
		// scenes keep countUp false and count down.
		if (currentLvl == 0) {

			myTimer = defaultTime;
			countUp = true;

			googleAnalytics.LogScreen ("Downhill 1 - Game");
		}



	}

	void Update () {
		if (isStarted) {
			if (isCounting && !countUp) {
				myTimer -= Time.deltaTime;
			}
			if (isCounting && countUp) {
				myTimer += Time.deltaTime;
			}
			guiText.text = myTimer.ToString ("F2");
		}

		// The end screen and score post happen once per finish, even if the trigger fires again.
		if (downHillEnds && !gameOverPanel.activeSelf) {
			downHillEnds = false;
			GameOver ();
		}
	}

	void GameOver(){
		isCounting = false;
		controlsUI.SetActive (false);
		gamePanel.SetActive (false);
		gameOverPanel.SetActive (true);
		timerUI.SetActive (false);
		finalTimeText.text = myTimer.ToString();
	
		AdmobAd.Instance().ShowBannerAd();
		AdmobAd.Instance().ShowInterstitialAd();

		if (currentLvl == 0) {
			// Seconds become integer milliseconds for the leaderboard, e.g. 12.345 becomes 12345;
			// the cast drops any remainder.
			int iscore = (int)(myTimer*1000f);

			Social.ReportScore (iscore, "YOUR_LEADERBOARD_ID", (bool success) => {
				if (success) {

				} else {
					Debug.Log("Login failed for some reason");
				}

			});
		}

	}

	public void AddCoins(int newCoinsValue){
		totalCoins += newCoinsValue;
		UpdateCoins ();
	}
	void UpdateCoins (){
		totalCoinsText.text = "Coins: " + totalCoins;
		// Each change is written straight to PlayerPrefs under the key Awake reads, so coins carry
		// over to the next load.
		PlayerPrefs.SetInt ("Player Coins", totalCoins);
	}
	public void AddTime(){
		// Adds ten seconds whichever way the timer runs, extending a countdown but lengthening a
		// counted-up time.
		myTimer += 10f;
	}

	void ReceiveScore(int value){
		finalScore += value;
	}
	void ReceiveDrift(float value){
		driftDistance += value;
	}
	void ReceiveAir(float value){
		jumpDistance += value;
	}



	//UI functions
	public void BtnStart(){
		AdmobAd.Instance().HideBannerAd();
		isCounting = true;
		isStarted = true;
		startPanel.SetActive(false);
		controlsUI.SetActive (true);

		if (currentLvl == 1) {
			// The timer display appears only on scene 1; on other scenes the time is shown only in
			// finalTimeText at game over.
			timerUI.SetActive (true);
		}
	}

	public void BtnRate(){

		Application.OpenURL("market://details?id=com.midevan.downhillracing");
		
	}

	public void BtnMore(){
		
		Application.OpenURL("market://search?q=pub:%22Midevan%20Studio%22");
		
	}

	public void BtnRetry(){
		// Reloading the scene reruns Awake and Start, which reset the start and finish flags,
		// reload saved coins and pick a new level variant.
		Application.LoadLevel (Application.loadedLevel);
	}
	public void BtnMenu(){
		Application.LoadLevel (Application.loadedLevel);
	}
	public void BtnMainMenu(){
		AdmobAd.Instance().ShowInterstitialAd();
		Application.LoadLevel (Application.loadedLevel);
	}

	//google play games

	public void BtnAchv(){
		
		Social.ShowAchievementsUI ();
	}
	
	public void BtnScores(){

		Social.ShowLeaderboardUI ();
	}
	public void BtnQuit(){
		AdmobAd.Instance().ShowInterstitialAd();

	}
	public void Yes(){
		Application.Quit ();
	}
	public void No(){
		panelExit.SetActive (false);
	}
}
