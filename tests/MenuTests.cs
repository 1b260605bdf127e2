/*
 * Tests for the score table, menu buttons and cross-promotion prompt, run on simulated scenes.
 * Each test first calls Scene.New to put all static game and engine state back as it was at start,
 * since the tests share that state and run one at a time. It then builds objects with Scene.Add,
 * Scene.Button or the Readout and Prompt helpers and advances time with Host.Frame or Scene.Click.
 * Scene.Click moves the mouse, marks a release and runs one frame. Results are read back from
 * static fields on Controller, Application, PlayerPrefs, AudioListener and GoogleGPGS. Serve
 * answers the prompt's download through a local server set up as the default proxy.
 */
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void ScoreTableReadoutsShowTheDistanceRecordScoreAndTotalMoney()
	{
		Scene.New();
		Controller.distance = 12.345f;
		Controller.record = 7;
		Controller.money = 15;
		Controller.totalMoney = 40;
		GameObject table = Host.Prefab("ScoreTable");
		Readout<ScoreTableDistance>(table);
		Readout<ScoreTableRecord>(table);
		Readout<ScoreTableScore>(table);
		Readout<ScoreTableTotalMoney>(table);
		Object.Instantiate(table);
		Host.Frame(0.1f);
		// The asserted text rounds 12.345 to one decimal and appends " m", while the record, score
		// and total money each get a "$ " prefix.
		Assert.Equal("12.3 m", GameObject.Find("ScoreTableDistance").GetComponent<GUIText>().text);
		Assert.Equal("$ 7", GameObject.Find("ScoreTableRecord").GetComponent<GUIText>().text);
		Assert.Equal("$ 15", GameObject.Find("ScoreTableScore").GetComponent<GUIText>().text);
		Assert.Equal("$ 40", GameObject.Find("ScoreTableTotalMoney").GetComponent<GUIText>().text);
	}

	/// <summary>
	/// Each readout is a prefab named after its component type, which is the name the test later
	/// finds it by. The test relies on parenting it under the table prefab so that the one
	/// Instantiate of the table brings the readout into the scene.
	/// </summary>
	static void Readout<T>(GameObject table) where T : Component, new()
	{
		GameObject readout = Host.Prefab(typeof(T).Name);
		readout.AddComponent<T>();
		readout.AddComponent<GUIText>();
		readout.transform.parent = table.transform;
	}

	[Fact]
	public void HomeLoadsTheMenuAndKeepsOnlyTheVolumeController()
	{
		Scene.New();
		Scene.Add<ButtonVolumeController>("Volume");
		Scene.Button<ScoreTableButtonHome>("Home");
		Host.Frame(0.1f);
		// Scene.Button gives each button a pixel inset of x 100 to 300 and y 100 to 200, so (150,
		// 150) lands inside it.
		Scene.Click(150, 150);
		Assert.Equal("MenuMain", Application.loadedLevelName);
		Assert.Null(GameObject.Find("Home"));
		Assert.NotNull(GameObject.Find("Volume"));

		// Clearing the level name and sending OnMouseDown straight to a fresh Home button checks
		// that the mouse-down message loads the menu on its own, without a click.
		Application.loadedLevelName = null;
		Scene.Button<ScoreTableButtonHome>("Home").gameObject.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
		Assert.Equal("MenuMain", Application.loadedLevelName);
	}

	[Fact]
	public void NextLevelShowsTheLoadingBackgroundAndHidesTheButtons()
	{
		Scene.New();
		Controller.canShowButtons = true;
		ScoreTableButtonNextLevel next = Scene.Button<ScoreTableButtonNextLevel>("NextLevel");
		Scene.Click(150, 150);
		Assert.True(next.audio.isPlaying);
		Assert.False(Controller.canShowButtons);
		// Scene.Count compares names exactly, so the loading background's casing here must match
		// the name the object is given.
		Assert.Equal(1, Scene.Count("backGroundLoading"));
		Assert.Null(GameObject.Find("NextLevel"));
	}

	[Fact]
	public void RestartShowsTheAdAndTheLoadingBackgroundAndRemovesThePanel()
	{
		Scene.New();
		GameObject panel = new GameObject("ScoreTable");
		Scene.Button<ScoreTableButtonRestart>("Restart").transform.parent = panel.transform;
		Scene.Click(150, 150);
		Assert.Equal(1, Scene.Count("ShowAds"));
		Assert.Equal(1, Scene.Count("BackGroundLoading"));
		Assert.Null(GameObject.Find("ScoreTable"));
		Assert.Null(GameObject.Find("Restart"));
	}

	[Fact]
	public void RankingSubmitsTheRecordAndShowsTheLeaderboard()
	{
		Scene.New();
		Controller.record = 321;
		Scene.Button<ScoreTableButtonRanking>("Ranking");
		Scene.Click(150, 150);
		// GoogleGPGS keeps every submitted value in a list keyed by leaderboard id.
		Assert.Equal(new long[] { 321 }, GoogleGPGS.Instance().scores["YOUR_LEADERBOARD_ID"]);
		Assert.Equal("YOUR_LEADERBOARD_ID", GoogleGPGS.Instance().shownLeaderboard);
	}

	[Fact]
	public void ClickOutsideAButtonDoesNothing()
	{
		Scene.New();
		Controller.canShowButtons = true;
		Scene.Button<ScoreTableButtonHome>("Home");
		Scene.Button<ScoreTableButtonNextLevel>("NextLevel");
		Scene.Button<ScoreTableButtonRanking>("Ranking");
		Scene.Button<ButtonMusic>("Music");
		Scene.Button<ButtonExit>("Exit");
		// The mouse is held before Red is added, so the colour button, which reacts to a held
		// mouse, also gets its chance to respond to the misses.
		Input.mouseHeld = true;
		Scene.Button<Red>("Red");
		// (350, 150) is right of the buttons' inset and (150, 250) is above it, so neither click
		// lands on any button.
		Scene.Click(350, 150);
		Scene.Click(150, 250);
		Assert.Null(Application.loadedLevelName);
		Assert.True(Controller.canShowButtons);
		Assert.Empty(GoogleGPGS.Instance().scores);
		Assert.Equal(0, Controller.music);
		Assert.False(Application.quit);
		Assert.Null(Controller.color);
	}

	[Fact]
	public void ColourButtonSetsTheColourThatPaintsTheCar()
	{
		Scene.New();
		Scene.Button<Red>("Red");
		Renderer menuCar = Scene.Add<PlayerCarColorUpdate>("MenuCar").gameObject.AddComponent<Renderer>();
		Input.mousePosition = new Vector3(150, 150);
		Input.mouseHeld = true;
		// On the first frame the held mouse sets Controller.color. The car is painted only on the
		// next frame, which is why the colour is checked one frame later.
		Host.Frame(0.1f);
		Assert.Equal("Red", Controller.color);
		Host.Frame(0.1f);
		Assert.Equal(new Color(131 / 255f, 0, 0, 1), menuCar.material.color);

		Renderer car = Scene.Add<PlayerCarColorUpdateGamePlay>("Car").gameObject.AddComponent<Renderer>();
		Host.Frame(0.1f);
		Assert.Equal(new Color(131 / 255f, 0, 0, 1), car.material.color);
		// After the release and the switch to Green, the gameplay car keeps its first colour while
		// the menu car keeps following Controller.color.
		Input.mouseHeld = false;
		Controller.color = "Green";
		Host.Frame(0.1f);
		Assert.Equal(new Color(131 / 255f, 0, 0, 1), car.material.color);
		Assert.Equal(new Color(106 / 255f, 139 / 255f, 0, 1), menuCar.material.color);
	}

	[Fact]
	public void MusicButtonStopsAndPlaysTheMusicAndSavesIt()
	{
		Scene.New();
		AudioSource music = Scene.Add<Controller>("Controller").gameObject.AddComponent<AudioSource>();
		music.Play();
		Scene.Button<ButtonMusic>("Music");
		GUITexture muted = Scene.Add<ButtonMusicNo>("MusicNo").gameObject.AddComponent<GUITexture>();
		// The first click stops the music, saves 1 under "Music" and shows the muted texture. The
		// second click undoes all three and saves 0. The frame after each click lets ButtonMusicNo
		// catch up.
		Scene.Click(150, 150);
		Host.Frame(0.1f);
		Assert.False(music.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.True(muted.enabled);

		Scene.Click(150, 150);
		Host.Frame(0.1f);
		Assert.True(music.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.False(muted.enabled);
	}

	[Fact]
	public void VolumeStepsSetTheListenerVolume()
	{
		Scene.New();
		Scene.Add<ButtonVolumeController>("Volume");
		// Each step from 5 down to 0 maps to volume times 0.2, so 3 gives 0.6. The out-of-range
		// value 9 checked below gives 0.
		for (int volume = 5; volume >= 0; volume--)
		{
			Controller.volume = volume;
			Host.Frame(0.1f);
			Assert.Equal(volume * 0.2f, AudioListener.volume, 5);
		}
		Controller.volume = 9;
		Host.Frame(0.1f);
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void ExitQuitsButNotWhileTheStoreIsOpen()
	{
		Scene.New();
		Scene.Button<ButtonExit>("Exit");
		// While an object named "iap" exists, Exit does not quit. The frame after Destroy lets the
		// removal take effect before the second click.
		GameObject store = new GameObject("iap");
		Scene.Click(150, 150);
		Assert.False(Application.quit);
		Object.Destroy(store);
		Host.Frame(0.1f);
		Scene.Click(150, 150);
		Assert.True(Application.quit);
	}

	/// <summary>
	/// The rects are in 1920x1080 units, and the screen is set to 960x540, so every value is
	/// halved. The landscape rect becomes x 50 to 250 and 50 to 150 down from the top. (75, 465)
	/// sits 75 from the top of the 540-high screen, so it hits, and (300, 465) misses.
	/// </summary>
	static T Prompt<T>() where T : Component, new()
	{
		GUI_Texture_Multiplescreens button = Scene.Add<GUI_Texture_Multiplescreens>("PromptButton");
		button.transform.parent = new GameObject("Prompt").transform;
		button.xPositionLandScape = button.yPositionLandScape = 100;
		button.xSizeLandScape = 400;
		button.ySizeLandScape = 200;
		button.xPositionPortrait = 1000;
		button.yPositionPortrait = 500;
		button.xSizePortrait = 400;
		button.ySizePortrait = 200;
		button.gameObject.AddComponent<AudioSource>();
		Screen.width = 960;
		Screen.height = 540;
		return button.gameObject.AddComponent<T>();
	}

	/// <summary>Answers the next request made through the proxy setting with the body; a null body never answers.</summary>
	static Task<string> Serve(string body)
	{
		// Port 0 lets the system pick a free port, which then becomes the proxy address for every
		// HttpClient.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		if (body == null) return Task.FromResult<string>(null);
		return Task.Run(() =>
		{
			using TcpClient client = listener.AcceptTcpClient();
			NetworkStream stream = client.GetStream();
			// Through a proxy the request line carries the full address, and only that first line
			// is read and handed back for matching.
			string request = new StreamReader(stream).ReadLine();
			// Content-Length uses the string length, which is the byte count only because the body
			// is ASCII.
			byte[] answer = Encoding.ASCII.GetBytes($"HTTP/1.1 200 OK\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n{body}");
			stream.Write(answer, 0, answer.Length);
			listener.Stop();
			return request;
		});
	}

	[Fact]
	public async Task YesDownloadsThePromotionAndOpensIt()
	{
		Scene.New();
		Task<string> request = Serve("https://promo.example/game");
		Entry_CrossPromotion_Button_Yes yes = Prompt<Entry_CrossPromotion_Button_Yes>();
		Host.Frame(0.1f);
		// The pattern accepts any of three numbered text files on the promotion host.
		Assert.Matches(@"^GET http://promo\.example/CrossPromotion_Text_0[123]\.txt ", await request);
		// The click below would come too early without waiting up to five seconds for the download
		// to finish.
		Assert.True(SpinWait.SpinUntil(() => yes.w.isDone, 5000));
		Scene.Click(75, 465);
		Assert.Equal("https://promo.example/game", Application.openedURL);
		Assert.True(yes.audio.isPlaying);
		Assert.Null(GameObject.Find("Prompt"));
	}

	[Theory]
	[InlineData("ftp://promo.example/game")]
	[InlineData("Thanks for playing")]
	[InlineData(null)]
	public void PromotionThatIsNotAWebAddressOrHasNotArrivedOpensNothing(string body)
	{
		Scene.New();
		Task<string> request = Serve(body);
		Entry_CrossPromotion_Button_Yes yes = Prompt<Entry_CrossPromotion_Button_Yes>();
		Host.Frame(0.1f);
		// With no answer the timeout becomes 0, so the click happens while the download is still
		// pending.
		SpinWait.SpinUntil(() => yes.w.isDone, 5000 * (body == null ? 0 : 1));
		Scene.Click(75, 465);
		Assert.Null(Application.openedURL);
		Assert.Null(GameObject.Find("Prompt"));
	}

	[Theory]
	[InlineData(ScreenOrientation.LandscapeLeft, 960, 75, 465, true)]
	[InlineData(ScreenOrientation.Landscape, 960, 300, 465, false)]
	[InlineData(ScreenOrientation.Portrait, 960, 75, 465, false)]
	[InlineData(ScreenOrientation.Portrait, 960, 600, 240, true)]
	[InlineData(ScreenOrientation.Portrait, 800, 75, 465, true)]
	public void PromptButtonIsScaledFrom1920x1080InTheRectOfTheOrientation(ScreenOrientation orientation, int width, float x, float y, bool pressed)
	{
		Scene.New();
		Messages messages = Prompt<Messages>();
		Screen.orientation = orientation;
		Screen.width = width;
		Scene.Click(x, y);
		// Messages records "Button" when the prompt button sends that message on a press.
		Assert.Equal(pressed, messages.heard.Contains("Button"));
	}

	[Fact]
	public void NoAndEscapeCloseThePrompt()
	{
		Scene.New();
		Entry_CrossPromotion_Button_No no = Prompt<Entry_CrossPromotion_Button_No>();
		Host.Frame(0.1f);
		// Running one frame puts the prompt on screen, which sets showingQuestion.
		Assert.True(Controller.showingQuestion);
		Scene.Click(75, 465);
		Assert.False(Controller.showingQuestion);
		Assert.True(no.audio.isPlaying);
		Assert.Null(GameObject.Find("Prompt"));

		no = Prompt<Entry_CrossPromotion_Button_No>();
		Host.Frame(0.1f);
		// Releasing Escape closes the prompt like No does, but the assertion below expects no
		// sound.
		Input.keysReleased.Add(KeyCode.Escape);
		Host.Frame(0.1f);
		Assert.False(Controller.showingQuestion);
		Assert.False(no.audio.isPlaying);
		Assert.Null(GameObject.Find("Prompt"));
	}
}
