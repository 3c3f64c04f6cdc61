// The host's part of the game: builds in code what Unity's Game and Loading scenes would hold.
// Sprites and clips are blank placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Each entry must be the exact name of a Magic class in the game's assembly, because MakeMagic
	/// resolves the type from this string.
	/// </summary>
	public static readonly string[] magicNames = { "Blood", "CombineMagic", "Dark", "Fire", "Heart", "Holy", "Ice", "Lightning", "Nature", "Poison", "Rock" };

	/// <summary>
	/// Replaced on every BuildGame, so Status reads the text object of the scene that is loaded
	/// now.
	/// </summary>
	public static UIManager uiManager;

	/// <summary>
	/// Registers scene 0 (Game, with the chosen magic) and scene 1 (Loading).
	/// </summary>
	public static void Register(string _magic)
	{
		// The closure keeps the chosen magic, so every later load of scene 0 rebuilds the same
		// magic from scratch.
		Engine.RegisterScene (0, () => BuildGame (_magic));
		Engine.RegisterScene (1, () => new GameObject ("LoadingGame").AddComponent<LoadingGame> ());
	}

	/// <summary>
	/// The checkpoints on the ring that the bar can still catch.
	/// </summary>
	public static int LiveCheckPoints()
	{
		// Counts the checkpoints whose isCollide flag is set. This includes those in the list that
		// the flag still marks.
		return CheckPointCreator.Instance.checkPointList.FindAll (_checkPoint => _checkPoint.isCollide).Count;
	}

	/// <summary>
	/// The indices of the magic's layers that are lit.
	/// </summary>
	public static List<int> LitLayers(Magic _magic)
	{
		List<int> lit = new List<int> ();
		for (int i = 0; i < _magic.particleList.Count; i++) 
		{
			// activeInHierarchy means a layer counts only if it and every parent up to the magic
			// object are active, so deactivating the magic object drops all layers from the count.
			if (_magic.particleList [i].gameObject.activeInHierarchy)
				lit.Add (i);
		}
		return lit;
	}

	/// <summary>
	/// In this order, so that GameManager wakes before the objects that subscribe to it.
	/// </summary>
	static void BuildGame(string _magic)
	{
		// Everything here is created while Engine.loading is set, so no Awake runs yet. LoadScene
		// then wakes the objects in creation order, so the order of these lines is the wake order.
		GameManager gameManager = new GameObject ("GameManager").AddComponent<GameManager> ();
		new GameObject ("DataManager").AddComponent<DataManager> ();

		// The AudioSource type is passed to the constructor so the object has one before
		// GetComponent below looks for it.
		AudioManager audioManager = new GameObject ("AudioManager", typeof(AudioSource)).AddComponent<AudioManager> ();
		audioManager.ownAudioSource = audioManager.GetComponent<AudioSource> ();
		audioManager.clipList = new List<AudioClip> ();
		// These names are what AudioManager.PlayEffect compares against; a name that is not in
		// this list plays nothing.
		foreach (string clip in new[] { "Touch_0", "Touch_1", "Touch_2", "Touch_5", "Rest" })
			audioManager.clipList.Add (new AudioClip { name = clip });

		uiManager = new GameObject ("UIManager").AddComponent<UIManager> ();
		// Passing RectTransform makes this object's transform a RectTransform instead of a plain
		// Transform.
		uiManager.moneyText = new GameObject ("MoneyText", typeof(RectTransform), typeof(Text)).GetComponent<Text> ();
		uiManager.moneyText.transform.position = new Vector3 (0f, 6f, 0f);

		SpriteRenderer outerCircle = new GameObject ("OuterCircle", typeof(SpriteRenderer)).GetComponent<SpriteRenderer> ();
		SpriteRenderer innerCircle = new GameObject ("InnerCircle", typeof(SpriteRenderer)).GetComponent<SpriteRenderer> ();

		CheckPointCreator checkPointCreator = new GameObject ("CheckPointCreator").AddComponent<CheckPointCreator> ();
		checkPointCreator.outerCircleTransform = outerCircle.transform;
		// The template stays inactive (see MakeCheckPoint), so it never wakes or counts as a live
		// object itself.
		checkPointCreator.prCheckPoint = MakeCheckPoint ();

		MoneyParticleCreator moneyParticleCreator = new GameObject ("MoneyParticleCreator").AddComponent<MoneyParticleCreator> ();
		moneyParticleCreator.uiManager = uiManager;
		// The template must be fully wired before MoneyParticleCreator wakes after the builder
		// returns, because its Awake clones it ten times. Instantiate points each copy's
		// ownTransform and ownParticleSystem at the copy's own components.
		moneyParticleCreator.prMoneyParticle = new GameObject ("MoneyParticle", typeof(ParticleSystem)).AddComponent<MoneyParticle> ();
		moneyParticleCreator.prMoneyParticle.ownTransform = moneyParticleCreator.prMoneyParticle.transform;
		moneyParticleCreator.prMoneyParticle.ownParticleSystem = moneyParticleCreator.prMoneyParticle.GetComponent<ParticleSystem> ();
		// Deactivated so the template itself never runs Awake or OnEnable; only its clones do.
		moneyParticleCreator.prMoneyParticle.gameObject.SetActive (false);

		// At the top of the ring, where the checkpoints meet it.
		CheckBar checkBar = new GameObject ("CheckBar", typeof(SpriteRenderer)).AddComponent<CheckBar> ();
		checkBar.ownTransform = checkBar.transform;
		checkBar.ownSpriteRenderer = checkBar.GetComponent<SpriteRenderer> ();
		checkBar.ownTransform.position = new Vector3 (0f, 3.6f, 0f);

		Circle circle = new GameObject ("Circle").AddComponent<Circle> ();
		circle.circle_inner = new Sprite { name = "circle_inner" };
		circle.circle_inner_touched = new Sprite { name = "circle_inner_touched" };
		circle.circle_outer = new Sprite { name = "circle_outer" };
		circle.circle_outer_touched = new Sprite { name = "circle_outer_touched" };
		circle.moneyParticleCreator = moneyParticleCreator;
		circle.checkPointCreator = checkPointCreator;
		circle.checkBar = checkBar;
		circle.outerCircleSpriteRenderer = outerCircle;
		circle.innerCircleSpriteRenderer = innerCircle;
		circle.outerCircleTransform = outerCircle.transform;
		circle.innerCircleTransform = innerCircle.transform;
		circle.targetSpeed = 150f;
		checkBar.circle = circle;

		// Set before the scene wakes, because the Score setter and GameManager.Update use
		// curMagic.
		gameManager.curMagic = MakeMagic (_magic);
		gameManager.checkBar = checkBar;
	}

	/// <summary>
	/// The inactive prefab: a CheckPoint with its live and fading markers.
	/// </summary>
	static CheckPoint MakeCheckPoint()
	{
		CheckPoint checkPoint = new GameObject ("CheckPoint").AddComponent<CheckPoint> ();
		checkPoint.ownTransform = checkPoint.transform;
		checkPoint.sprite_checkpoint = new Sprite { name = "checkpoint" };
		checkPoint.sprite_turnpoint = new Sprite { name = "turnpoint" };
		checkPoint.curCheckPoint = MakeSpriteObject ("CurCheckPoint", checkPoint.transform);
		// Both markers become children of the checkpoint, so Instantiate copies them with it and
		// remaps these two fields to the copies.
		checkPoint.oldCheckPoint = MakeSpriteObject ("OldCheckPoint", checkPoint.transform);
		checkPoint.gameObject.SetActive (false);
		return checkPoint;
	}

	static SpriteObject MakeSpriteObject(string _name, Transform _parent)
	{
		SpriteObject spriteObject = new GameObject (_name, typeof(SpriteRenderer)).AddComponent<SpriteObject> ();
		spriteObject.ownTransform = spriteObject.transform;
		spriteObject.ownSpriteRenderer = spriteObject.GetComponent<SpriteRenderer> ();
		spriteObject.ownTransform.SetParent (_parent);
		return spriteObject;
	}

	/// <summary>
	/// 16 layers (CombineMagic: 8 layers with two child systems each), each scaled by the score.
	/// </summary>
	static Magic MakeMagic(string _magic)
	{
		GameObject magicObject = new GameObject (_magic);
		// The class is found by name in Magic's assembly. The cast works only for a Magic
		// subclass, which Program ensures by checking magicNames first.
		Magic magic = (Magic)magicObject.AddComponent (typeof(Magic).Assembly.GetType (_magic));
		// With topScore 100, the game moves to eGameOver at the first rest reached with a score of
		// 100 or more.
		magic.info = new MagicContentInfo { topScore = 100 };
		magic.particleList = new List<ParticleSystem> ();

		bool combine = magic is CombineMagic;
		// Only the top-level layers go into particleList, so CombineMagic reports indices 0 to 7,
		// and its 16 child systems are never listed.
		for (int i = 0; i < (combine ? 8 : 16); i++) 
		{
			ParticleSystem layer = MakeLayer ("Layer_" + i, magicObject.transform);
			magic.particleList.Add (layer);
			for (int j = 0; combine && j < 2; j++)
				MakeLayer ("Child_" + j, layer.transform);
		}
		return magic;
	}

	static ParticleSystem MakeLayer(string _name, Transform _parent)
	{
		ParticleIncrease particleIncrease = new GameObject (_name, typeof(ParticleSystem)).AddComponent<ParticleIncrease> ();
		particleIncrease.transform.SetParent (_parent);
		particleIncrease.ownParticleSystem = particleIncrease.GetComponent<ParticleSystem> ();
		// Every layer gets the same settings: startValue 2, one float 0.5 and one int 3, for these
		// three increase types.
		particleIncrease.ownParticleIncreaseType = new[] { ParticleIncreaseType.eMaxParticles, ParticleIncreaseType.eRateOverTime, ParticleIncreaseType.eStartSize };
		particleIncrease.startValue = 2;
		particleIncrease.floatValue = new[] { 0.5f };
		particleIncrease.intValue = new[] { 3 };
		// The ParticleSystem is returned, not the ParticleIncrease, because Magic.particleList
		// holds particle systems.
		return particleIncrease.ownParticleSystem;
	}
}
