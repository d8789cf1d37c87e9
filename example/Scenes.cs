using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes SPLASH and GAME in code, as the engine would load them: objects, components,
/// field values, tags, children, collider sizes and positions. UI positions are screen pixels;
/// art and sounds are blank placeholders with names. The handles are the buttons' targets.
/// </summary>
public static class Scenes
{
	public static SplashTweenManager splash;
	public static GameManager gameManager;
	public static InputStage player;
	public static AdManager adManager;
	public static StatsText skip;
	static GEAnim curtain;
	/// <summary>
	/// Read once, when the class is first used; every position below is fixed from these two
	/// values.
	/// </summary>
	static readonly float w = Screen.width, h = Screen.height;

	public static void Register()
	{
		Engine.AddScene("SPLASH", Splash);
		Engine.AddScene("GAME", Game);
	}

	/// <summary>
	/// When the splash's closing curtain has ended its move, the animation's event loads GAME.
	/// </summary>
	public static void AnimationEvents()
	{
		// The positions are compared with the stub's Vector3 ==, within 1e-5, so the curtain must
		// come to rest on that point. The loading bar starts inactive, so until it is shown only
		// the curtain's position decides.
		if (splash != null && !splash.jauge.gameObject.activeSelf && curtain.transform.position == UpRideauReplace.uprideaureplace)
			splash.loadLevelGame();
	}

	/// <summary>
	/// The position is set after parenting, so x, y and z are local to the parent. The canvases sit
	/// at 0, 0, so their children get screen pixels.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x, float y, float z, params Type[] types)
	{
		GameObject o = new GameObject(name, types);
		o.transform.SetParent(parent);
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	static GameObject Ui(string name, Transform parent, float x, float y, params Type[] types)
	{
		// The RectTransform goes in the constructor so that it replaces the Transform before any
		// other component is added. Show screens only objects that have one.
		GameObject o = Make(name, parent, x, y, 0, typeof(RectTransform));
		foreach (Type type in types)
			o.AddComponent(type);
		return o;
	}

	static T Tagged<T>(string tag, GameObject o) where T : Component
	{
		// The tag is set before the component is added, because Unity runs Awake inside
		// AddComponent.
		o.tag = tag;
		return o.AddComponent<T>();
	}

	/// <summary>
	/// An image that moves in from where it stands and back out to it.
	/// </summary>
	static GEAnim Panel(string name, Transform parent, float x, float y, float inX, float inY)
	{
		GEAnim anim = Ui(name, parent, x, y, typeof(Image)).AddComponent<GEAnim>();
		// Move-in goes to the given point and move-out returns to the start, so a panel that
		// starts off screen slides in and back out. Callers overwrite the move-out end where the
		// panel should leave elsewhere.
		anim.m_MoveIn.EndPos = new Vector3(inX, inY, 0);
		anim.m_MoveOut.EndPos = new Vector3(x, y, 0);
		return anim;
	}

	static AudioClip Clip(string name) { return new AudioClip(name); }

	static void Splash()
	{
		Transform canvas = Ui("Canvas", null, 0, 0, typeof(Canvas)).transform;
		AudioSource music = Make("music", null, 0, 0, 0, typeof(AudioSource)).GetComponent<AudioSource>();
		music.clip = Clip("splash music");
		Ui("upRideauReplace", canvas, w / 2, h / 2).AddComponent<UpRideauReplace>();
		GameObject bar = Ui("loadingBar", canvas, w / 2, 100, typeof(Scrollbar), typeof(LoadingProgress));
		bar.AddComponent<SplashScreen>().jauge = bar.GetComponent<Scrollbar>();
		// AnimationEvents needs this bar to be inactive.
		bar.SetActive(false);
		GameObject grandMa = Ui("grandMa", canvas, w / 2, h / 4, typeof(Image));
		grandMa.SetActive(false);
		GameObject particles = Make("particles", null, 0, 0, 0, typeof(ParticleSystem));
		particles.SetActive(false);

		splash = Make("splashTweenManager", null, 0, 0, 0, typeof(AudioSource)).AddComponent<SplashTweenManager>();
		splash.m_Canvas = canvas.GetComponent<Canvas>();
		splash.cacheMisere = Panel("cacheMisere", canvas, w / 2, h / 2, w / 2, h / 2);
		// Starts on screen and leaves downward to y = -h.
		splash.cacheMisere.m_MoveOut.EndPos = new Vector3(w / 2, -h, 0);
		// The two curtains cover the left and right halves and leave sideways, each by three
		// quarters of the screen width.
		splash.Rideau = Panel("Rideau", canvas, w / 4, h / 2, w / 4, h / 2);
		splash.Rideau.m_MoveOut.EndPos = new Vector3(-w / 2, h / 2, 0);
		splash.Rideau2 = Panel("Rideau2", canvas, w * 3 / 4, h / 2, w * 3 / 4, h / 2);
		splash.Rideau2.m_MoveOut.EndPos = new Vector3(w * 3 / 2, h / 2, 0);
		// Kept in curtain for AnimationEvents. It starts 200 px below the point it moves in to,
		// and moving out takes it back there.
		splash.rideau3 = curtain = Panel("rideau3", canvas, w / 2, h * 3 / 2 - 200, w / 2, h * 3 / 2);
		splash.logo = Panel("logo", canvas, w / 2, -h / 2, w / 2, h / 2);
		splash.topTitle = Panel("topTitle", canvas, w / 2, h * 3 / 2, w / 2, h * 3 / 4);
		splash.roueBlanche = Panel("roueBlanche", canvas, -w / 2, h / 4, w / 4, h / 4);
		splash.roueNoir = Panel("roueNoir", canvas, w * 3 / 2, h / 4, w * 3 / 4, h / 4);
		splash.particles = particles;
		splash.grandMa = grandMa;
		splash.jingle = Clip("jingle");
		splash.closeCurtains = Clip("close curtains");
		splash.openCurtains = Clip("open curtains");
		splash.BGMSource = music;
		// The same Scrollbar as the SplashScreen's jauge, so both see one loading bar.
		splash.jauge = bar.GetComponent<Scrollbar>();
	}

	static void Game()
	{
		Transform canvas = Ui("Canvas", null, 0, 0, typeof(Canvas)).transform;

		GameObject camera = Make("Main Camera", null, 0, 3, -8, typeof(Camera), typeof(AudioSource));
		// Unity's Camera.main finds the camera by this tag.
		camera.tag = "MainCamera";
		BGM bgm = camera.AddComponent<BGM>();
		bgm.menuClip = Clip("menu music");
		bgm.runClip = Clip("run music");
		bgm.defeat = Clip("defeat music");

		GameObject smoke = Ui("smoke", canvas, 80, 1150, typeof(Animator));
		GameObject maminette = Ui("maminette", canvas, 80, 1150, typeof(Image), typeof(Animator));
		maminette.AddComponent<MaminetteHeading>().smoke = smoke;
		GameObject gauge = Ui("multiplicateur", canvas, w / 2, 1150, typeof(Scrollbar), typeof(Animator), typeof(AudioSource));
		Multiplicateur multiplicateur = gauge.AddComponent<Multiplicateur>();
		multiplicateur.maminette = maminette;
		multiplicateur.multiplicateur = gauge.GetComponent<Scrollbar>();
		multiplicateur.levelUpSound = Clip("level up");

		TweenManager tween = Tagged<TweenManager>("tweenManager", Make("tweenManager", null, 0, 0, 0));
		// Starts off screen to the right and slides in to the centre. Its gauge, pulse and button
		// are placed relative to it.
		tween.popUpForAd = Panel("popUpForAd", canvas, w * 3 / 2, h / 2, w / 2, h / 2);
		jaugeForAd countdown = tween.popUpForAd.gameObject.AddComponent<jaugeForAd>();
		countdown.jauge = Ui("adGauge", tween.popUpForAd.transform, 0, 0, typeof(Image)).GetComponent<Image>();
		countdown.oscillo = Ui("adPulse", tween.popUpForAd.transform, 0, 150, typeof(Image)).GetComponent<Image>();
		countdown.tweenManagerForPopUpForAd = tween;
		Ui("adButton", tween.popUpForAd.transform, 0, -200, typeof(Image), typeof(Button));
		tween.scorePanel = Panel("scorePanel", canvas, w / 2, -h / 2, w / 2, h / 2);
		Tagged<StatsText>("score", Ui("panelScore", tween.scorePanel.transform, 0, 150, typeof(Text)));
		// Kept as the target of the skip command.
		skip = Tagged<StatsText>("numberP", Ui("panelPills", tween.scorePanel.transform, 0, 0, typeof(Text)));
		Ui("skipButton", tween.scorePanel.transform, 0, -200, typeof(Image), typeof(Button));
		// Inactive at start, which also hides its children from Show.
		tween.scorePanel.gameObject.SetActive(false);
		tween.popUpNoLogin = Panel("popUpNoLogin", canvas, w / 2, h * 3 / 2, w / 2, h / 2);
		tween.scoreRuban = Panel("newBestRibbon", canvas, -w / 2, h * 3 / 4, w / 2, h * 3 / 4);
		tween.rideau = Panel("curtain", canvas, w / 2, h * 3 / 2, w / 2, h / 2);

		// Each name is also the object's tag and the name the tests look it up by; they read
		// "bestSore" as spelled here.
		string[] stats = { "statsTime", "statsGame", "statsPills", "statsObstacles", "bestSore" };
		for (int i = 0; i < stats.Length; i++)
			Tagged<StatsText>(stats[i], Ui(stats[i], canvas, w / 2, 500 - i * 60, typeof(Text)));
		Make("bestScore3D", null, 0, 5, -3, typeof(TextMesh)).AddComponent<TextMeshCadre>();
		Ui("scoreText", canvas, w / 2, h - 80, typeof(Text)).AddComponent<DebugRenderer>();
		Graduation graduation = Make("graduation", null, 0, 0, 0).AddComponent<Graduation>();
		graduation.me = Ui("me", canvas, 40, 300, typeof(Image));
		graduation.theFirst = Ui("theFirst", canvas, 40, 1000, typeof(Image));

		gameManager = Make("gameManager", null, 0, 0, 0, typeof(AudioSource)).AddComponent<GameManager>();
		gameManager.tweenManager = tween;
		gameManager._multiplicateurJauge = gauge;
		gameManager.voiceStart1 = Clip("voice start");
		gameManager.buttonStart = Ui("buttonStart", canvas, w / 2, h / 2, typeof(Image), typeof(Button));
		gameManager.buttonShowStats = Ui("buttonShowStats", canvas, w / 2, h / 2 - 150, typeof(Image), typeof(Button));
		gameManager.buttonShowLeaderBoard = Ui("buttonShowLeaderBoard", canvas, w / 4, h / 2 - 300, typeof(Image), typeof(Button));
		gameManager.buttonShowAchievement = Ui("buttonShowAchievement", canvas, w * 3 / 4, h / 2 - 300, typeof(Image), typeof(Button));
		gameManager.buttonQuit = Ui("buttonQuit", canvas, 0, 0, typeof(Image), typeof(Button));
		gameManager.loadingArrow = Ui("loadingArrow", canvas, w / 4, h / 2 - 380, typeof(Image), typeof(rotateArrow));
		gameManager.loadingArrow2 = Ui("loadingArrow2", canvas, w * 3 / 4, h / 2 - 380, typeof(Image), typeof(rotateArrow));
		gameManager.bgPause = Ui("bgPause", canvas, w / 2, h / 2, typeof(Image)).GetComponent<Image>();
		gameManager.bgPause.color = new Color(0, 0, 0, 0);
		gameManager.resumeButton = Ui("resumeButton", canvas, w / 2, h / 2, typeof(Image), typeof(Button)).GetComponent<Button>();
		gameManager.resumeButton.gameObject.SetActive(false);
		gameManager.doogLeft = Ui("doogLeft", canvas, 0, 0, typeof(Image), typeof(Animator)).GetComponent<Image>();
		gameManager.doogRight = Ui("doogRight", canvas, 0, 0, typeof(Image), typeof(Animator)).GetComponent<Image>();
		gameManager.particulesFire = Make("particulesFire", null, 0, -1, -2, typeof(ParticleSystem));
		gameManager.particulesFire.SetActive(false);
		Make("achievementManager", null, 0, 0, 0).AddComponent<AchievementManager>();
		adManager = Make("adManager", null, 0, 0, 0).AddComponent<AdManager>();
		adManager.tweenManager = tween;
		adManager.jauge = countdown;
		Make("simpleAds", null, 0, 0, 0).AddComponent<SimpleAds>();

		GameObject pipe = Make("pipe", null, 0, 0, 0);
		Tagged<BacgroudScroller>("pipe", Make("pipePiece", null, 0, 0, 0));
		// The second pipe piece stands 30.5 units above the first.
		Tagged<BacgroudScroller>("pipe", Make("pipePiece2", null, 0, 30.5f, 0));
		Tagged<BacgroudScroller>("sky", Make("sky", null, 0, 0, 30, typeof(Renderer)));
		Tagged<BacgroudScroller>("clouds", Make("clouds", null, 0, 40, 10));
		Transform stairs = Make("stairs", null, 0, 0, 0, typeof(EscalierDown)).transform;
		Make("ceiling", stairs, 0, 22, 0, typeof(Animator), typeof(AudioSource), typeof(explosionAppart)).GetComponent<AudioSource>().clip = Clip("explosion");
		Tagged<explosionAppart>("plafondCiel", Make("skyCeiling", stairs, 0, 30, 0, typeof(Animator)));
		Make("light", stairs, 3, 2, 0, typeof(DestroyLight));
		gameManager.aprtement = Make("building", null, 6, 0, 4, typeof(AppartDown));
		// The planet sits 10 units along x from its parent, at world (-20, 40, 60) before any
		// rotation.
		PlaneteSelfRotate planet = Make("planet", Make("planetMother", null, -30, 40, 60).transform, 10, 0, 0).AddComponent<PlaneteSelfRotate>();
		planet.axe = Vector3.up;
		planet.rotateAroundSpeed = 10;
		planet.rotateSelfSpeed = 20;

		GameObject target = Make("targetBonus", null, -1.5f, 6, -2);
		target.tag = "targetBonus";
		GameObject particles = Make("pillParticles", null, 0, 0, 0, typeof(ParticleSystem));
		Engine.Prefab(particles);
		// At z = -2, the depth of the pill spawner and of each obstacle's colliders.
		GameObject body = Make("player", null, 0, 0, -2, typeof(AudioSource), typeof(Collider));
		body.GetComponent<AudioSource>().clip = Clip("hit");
		Make("Trigo", body.transform, 0, 0, 0, typeof(Animator));
		player = body.AddComponent<InputStage>();
		player.pipe = pipe;
		bonusColiider pickUp = body.AddComponent<bonusColiider>();
		pickUp.bonusSFX = Clip("pill");
		pickUp.Particles = particles;
		pickUp.targetParticles = target.transform;

		ObstacleManager obstacles = Make("obstacleSpawner", null, 0, 12, 0).AddComponent<ObstacleManager>();
		obstacles.Obstacle = Obstacle("obstacle", pipe);
		obstacles.ObstacleBlue = Obstacle("obstacleBlue", pipe);
		obstacles.Stage = Make("Stage", null, 0, 0, 0);
		GameObject pill = Make("pill", null, 0, 0, 0, typeof(Collider));
		pill.tag = "ballz";
		pill.GetComponent<Collider>().radius = 0.3f;
		pill.AddComponent<BonusUp>().pipe = pipe;
		Make("Bonus", pill.transform, 0, 0, 0);
		Engine.Prefab(pill);
		BonusManager pills = Make("pillSpawner", null, 0, 12, -2).AddComponent<BonusManager>();
		pills.pipe = pipe;
		pills.bonus = pill;

		INPUTSPHERE ball = Make("ball", null, 8, 0, -8, typeof(Rigidbody), typeof(Collider)).AddComponent<INPUTSPHERE>();
		ball.speed = 4;
		// These keys drive the ball; "hold w" and "free w" press and release them.
		ball.devant = KeyCode.W;
		ball.derriere = KeyCode.S;
		ball.gauche = KeyCode.A;
		ball.droite = KeyCode.D;
		GameObject health = Ui("healthBar", canvas, 120, 40, typeof(Image));
		health.AddComponent<HealthScript>().Bar = health.GetComponent<Image>();
		GameObject life = Ui("lifeBar", canvas, 600, 40, typeof(Scrollbar));
		life.AddComponent<LifeBar>().HPBar = life.GetComponent<Scrollbar>();
	}

	/// <summary>
	/// Falls from the spawner on the pipe's axis; its colliders stand out at the player's radius.
	/// </summary>
	static GameObject Obstacle(string name, GameObject pipe)
	{
		GameObject obstacle = Make(name, null, 0, 0, 0);
		obstacle.AddComponent<ObstacleMoove>().pipe = pipe;
		// Both colliders sit at the player's depth; only the guard is given the 0.8 radius.
		Make("obstacleHit", obstacle.transform, 0, 0, -2, typeof(Collider)).tag = "obstacle";
		GameObject guard = Make("obstacleGuard", obstacle.transform, 0, 0, -2, typeof(Collider));
		guard.tag = "obstacleForBonus";
		guard.GetComponent<Collider>().radius = 0.8f;
		Engine.Prefab(obstacle);
		return obstacle;
	}
}
