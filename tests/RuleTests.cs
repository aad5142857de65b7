/*
 * Unit tests that drive the game's controllers by setting their public fields and then checking
 * what their query methods return, running each scene through helpers inherited from Game. They
 * cover the timing of power-ups, mineral dampening, bounds and screen checks, font choice,
 * floating labels, cut scenes, the ship's weapons and resets, and clearing by the mothership
 * factory. The last test does not start the game: it reads the HUD source file from disk and
 * checks that both languages have a text for every key it asks for.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The calls that other game objects make, and the rules of the ship, the factory and the texts.
/// </summary>
public class RuleTests : Game
{
	[Fact]
	public void ShieldBoostComesWhenLowOrNearTheEndAndNeverTwice()
	{
		Play();
		GameController game = GameController.Current;
		// At the start of play no shield boost is due. At 50 shields one is due, but not while a
		// PowerUpShield object exists.
		Assert.False(game.CheckTimeForShieldBoost());
		SpaceShipControl.Current.Shields = 50f;
		Assert.True(game.CheckTimeForShieldBoost());
		GameObject boost = Spawn("PowerUpShield", new Vector3(0f, 0f, 0f));
		Assert.False(game.CheckTimeForShieldBoost());
		Object.Destroy(boost);
		SpaceShipControl.Current.Shields = 80f;
		Assert.False(game.CheckTimeForShieldBoost());
		// At 80 shields no boost is due early in the level, but one is due again at 96% of the
		// level time.
		game.currLevelTime = game.levelTime * 0.96f;
		Assert.True(game.CheckTimeForShieldBoost());
	}
	
	[Fact]
	public void WeaponsUpgradesFollowLevelProgressAndTheWeaponLevel()
	{
		Play();
		GameController game = GameController.Current;
		game.currLevelTime = 0f;
		Assert.True(game.CheckTimeForWeaponsUpgrade());
		// Once an upgrade is received, none is due at time zero. One is due again at half the
		// level time, but not while a PowerUpWeapon object exists or once the main weapon is at
		// level 2.
		game.WeaponsUpgradeReceived();
		Assert.False(game.CheckTimeForWeaponsUpgrade());
		game.currLevelTime = game.levelTime * 0.5f;
		Assert.True(game.CheckTimeForWeaponsUpgrade());
		GameObject upgrade = Spawn("PowerUpWeapon", new Vector3(0f, 0f, 0f));
		Assert.False(game.CheckTimeForWeaponsUpgrade());
		Object.Destroy(upgrade);
		SpaceShipControl.Current.currMainWeaponLevel = 2;
		Assert.False(game.CheckTimeForWeaponsUpgrade());
	}
	
	[Fact]
	public void MineralDampenFollowsTheSecondaryWeaponAgainstTheLevel()
	{
		Play();
		// The default gives no dampening (1). Secondary weapon 3 gives 0.0625, and weapon 2 at
		// reached level 4 gives 1.3^-2, about 0.59.
		Assert.Equal(1f, GameController.Current.GetMineralDampen());
		SpaceShipControl.Current.CurrSecondaryWeapon = 3;
		Assert.Equal(0.0625f, GameController.Current.GetMineralDampen());
		
		Play("reachedLevel=4\n");
		SpaceShipControl.Current.CurrSecondaryWeapon = 2;
		Assert.Equal(Mathf.Pow(1.3f, -2f), GameController.Current.GetMineralDampen());
	}
	
	[Fact]
	public void BoundsEllipseScreenAndFonts()
	{
		Start();
		// The ship and other objects use different bounds: z = -1500 is inside for the ship but
		// outside for others, and x = 271 is outside for the ship.
		Assert.False(GameController.CheckOutsideBoundsShip(new Vector3(0f, 0f, -1500f)));
		Assert.True(GameController.CheckOutsideBoundsOther(new Vector3(0f, 0f, -1500f)));
		Assert.True(GameController.CheckOutsideBoundsShip(new Vector3(271f, 0f, 0f)));
		// At angle π/2 the cosine is 0 and the sine is 1. So x stays at the centre's 1, and y is
		// the centre's z plus the second radius, 2 + 20 = 22.
		Vector2 point = GameController.CalculateEllipse(10f, 20f, Mathf.PI / 2f, new Vector3(1f, 0f, 2f));
		Assert.Equal(1f, point.x, 3);
		Assert.Equal(22f, point.y, 3);
		Assert.False(GameController.OutsideScreen(new Vector3(0f, 0f, 5000f)));
		Assert.True(GameController.OutsideScreen(new Vector3(1000f, 0f, -860f)));
		
		CutSceneManager.Current.textFontDialogMedium.font = new Font { name = "dialogMedium" };
		CutSceneManager.Current.textFontStoryMedium.font = new Font { name = "storyMedium" };
		// Small gets the medium dialog font, but in a different GUIStyle object than the manager's
		// own.
		GUIStyle small = GameController.Current.GetCorrectFont(FontSize.Small);
		Assert.Equal("dialogMedium", small.font.name);
		Assert.NotSame(CutSceneManager.Current.textFontDialogMedium, small);
		// With the screen height at 480, Big picks the medium story font.
		Screen.height = 480;
		Assert.Equal("storyMedium", GameController.Current.GetCorrectFont(FontSize.Big).font.name);
	}
	
	[Fact]
	public void FloatUpLabelRisesFadesAndGoes()
	{
		Start();
		FloatUpLabel label = new GameObject("label").AddComponent<FloatUpLabel>();
		label.Init("+50", new Vector3(100f, 100f, 0f), LabelColor.Blue);
		Frames(1);
		// The label's y gets smaller over time. After 1.5 s its alpha is about 0.5, and by 3.1 s
		// it is no longer drawn and its object is destroyed.
		float y = Where("+50").y;
		Wait(1.5f);
		Assert.True(Where("+50").y < y);
		Assert.Equal(0.5f, HUDManager.Current.floatLabelStyleMedium.normal.textColor.a, 1);
		Wait(1.6f);
		Assert.False(Shows("+50"));
		Assert.Null(GameObject.Find("label"));
		new GameObject("red").AddComponent<FloatUpLabel>().Init("-5", new Vector3(100f, 100f, 0f), LabelColor.Red);
		Frames(1);
		// Red sets the shared medium style's colour to r = 1 and g = 0.
		Assert.Equal(1f, HUDManager.Current.floatLabelStyleMedium.normal.textColor.r);
		Assert.Equal(0f, HUDManager.Current.floatLabelStyleMedium.normal.textColor.g);
	}
	
	[Fact]
	public void CutSceneForTheLevelKeepsTheShipSafeAndRunsTheLatestAction()
	{
		Play("reachedLevel=3\n");
		int done = 0;
		// Playing a scene makes the ship invulnerable. The scene object's name joins the scene
		// type with the reached level, here PreBoss3.
		CutSceneManager.Current.PlayScene(SceneType.PreBoss, () => done = 1);
		Assert.True(SpaceShipControl.Current.Invulnerable);
		Frames(1);
		Assert.NotNull(GameObject.Find("PreBoss3"));
		// A second PlayScene before Finished replaces the callback, so only the latest one runs,
		// and finishing lifts invulnerability.
		CutSceneManager.Current.PlayScene(SceneType.GameOver, () => done = 2);
		CutSceneManager.Current.Finished();
		Assert.Equal(2, done);
		Assert.False(SpaceShipControl.Current.Invulnerable);
	}
	
	[Fact]
	public void SecondaryWeaponIsReachedWhenCreditsSuffice()
	{
		Play();
		SpaceShipControl ship = SpaceShipControl.Current;
		ship.credits = 150;
		// One frame with 150 credits moves the ship to secondary weapon 2 and leaves 50 credits,
		// which is 25% of the way to weapon 3. At weapon 10 there is no next weapon (0), and
		// progress reads 100.
		Frames(1);
		Assert.Equal(2, ship.CurrSecondaryWeapon);
		Assert.Equal(50, ship.credits);
		Assert.Equal(3, ship.GetNextSecondaryWeaponInLine());
		Assert.Equal(25f, ship.GetPercToNextSecondaryWeaponUpgrade());
		ship.CurrSecondaryWeapon = 10;
		Assert.Equal(0, ship.GetNextSecondaryWeaponInLine());
		Assert.Equal(100f, ship.GetPercToNextSecondaryWeaponUpgrade());
	}
	
	[Fact]
	public void WeaponStatusActivationAndTheTwoResets()
	{
		Play();
		SpaceShipControl ship = SpaceShipControl.Current;
		ship.CurrSecondaryWeapon = 3;
		Assert.Equal(SecondaryWeaponStatus.Active, ship.GetSecondaryWeaponStatus(PreviewObject.RotorMissile));
		Assert.Equal(SecondaryWeaponStatus.InActiveButAvailable, ship.GetSecondaryWeaponStatus(PreviewObject.RotorDoubleMissile));
		Assert.Equal(SecondaryWeaponStatus.NotReached, ship.GetSecondaryWeaponStatus(PreviewObject.RotorFireRing));
		// Activating the unreached fire ring leaves weapon 1 in use, while the tracking missile
		// gives 3.
		ship.ActivateWeapon(PreviewObject.RotorFireRing);
		Assert.Equal(1, ship.GetWeaponInUse());
		ship.ActivateWeapon(PreviewObject.RotorTrackingMissile);
		Assert.Equal(3, ship.GetWeaponInUse());
		
		ship.Shields = 20f;
		ship.hull = 30f;
		ship.Lives = 5;
		ship.credits = 70;
		ship.currMainWeaponLevel = 4;
		// Reset(true) refills shields and hull to 100 but keeps lives, credits and the weapon in
		// use. Reset(false) goes back to 2 lives, weapon 1, main weapon level 1 and 0 credits.
		ship.Reset(true);
		Assert.Equal(100f, ship.Shields);
		Assert.Equal(100f, ship.hull);
		Assert.Equal(5, ship.Lives);
		Assert.Equal(3, ship.GetWeaponInUse());
		Assert.Equal(70, ship.credits);
		ship.Reset(false);
		Assert.Equal(2, ship.Lives);
		Assert.Equal(1, ship.CurrSecondaryWeapon);
		Assert.Equal(1, ship.GetWeaponInUse());
		Assert.Equal(1, ship.currMainWeaponLevel);
		Assert.Equal(0, ship.credits);
	}
	
	[Fact]
	public void FactorySeesAndClearsTheEnemySide()
	{
		Start();
		Assert.False(MothershipFactory.Current.EnemiesExist());
		Spawn("Enemy_19_2", new Vector3(0f, 0f, 0f));
		Assert.True(MothershipFactory.Current.EnemiesExist());
		Spawn("Boss", new Vector3(0f, 0f, 0f));
		Spawn("BossWeapon", new Vector3(0f, 0f, 0f));
		Spawn("Mineral", new Vector3(0f, 0f, 0f));
		// Reset removes enemies and boss weapons, leaves the one mineral and turns the factory
		// off.
		MothershipFactory.Current.ActivateFactory();
		MothershipFactory.Current.Reset();
		Assert.False(MothershipFactory.Current.EnemiesExist());
		Assert.Empty(GameObject.FindGameObjectsWithTag("BossWeapon"));
		Assert.Single(GameObject.FindGameObjectsWithTag("Mineral"));
		Assert.False(MothershipFactory.Current.Activated);
	}
	
	[Fact]
	public void EveryTextKeyTheMenusAskForAnswersInBothLanguages()
	{
		string dir = Directory.GetCurrentDirectory();
		// Walks up the parent folders from the working directory until it finds src/HUDManager.cs,
		// so it relies on the tests running somewhere below the project root.
		while(!File.Exists(Path.Combine(dir, "src", "HUDManager.cs")))
		{
			dir = Path.GetDirectoryName(dir);
		}
		string hud = File.ReadAllText(Path.Combine(dir, "src", "HUDManager.cs"));
		// Group 1 captures keys passed to Text.Get, with or without a space before the bracket.
		// Group 2 captures any quoted PREVIEW_ literal. Each match fills only one group, so
		// joining the two gives the key.
		MatchCollection keys = Regex.Matches(hud, "Text.Get ?\\(\"(\\w+)\"\\)|\"(PREVIEW_\\w+)\"");
		// More than 100 matches shows the pattern still finds the keys, so the loop below is not
		// checking nothing.
		Assert.True(keys.Count > 100);
		foreach(Language language in new Language[] { Language.En, Language.Is })
		{
			Text.CurrLanguage = language;
			foreach(Match key in keys)
			{
				string text = Text.Get(key.Groups[1].Value + key.Groups[2].Value);
				// Every text must be between 1 and 249 characters long, and the matched source
				// text is shown if it fails.
				Assert.True(text.Length > 0 && text.Length < 250, key.Value);
			}
		}
		// These two texts must keep the %% placeholder.
		Assert.Contains("%%", Text.Get("SHIELDS_MENU"));
		Assert.Contains("%%", Text.Get("ACTIVATION_PROGRESS"));
	}
}
