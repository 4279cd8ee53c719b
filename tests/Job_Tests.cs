/*
 * These tests play whole game tasks through the script lines handled by Game_Test.play: held keys,
 * waits, mouse positions, button clicks and scene loads. Each test then checks the resulting state
 * through find and part. Each test starts from a game newly built by Game_Test's constructor. Some
 * tests skip the scripted setup and write static or component state directly, such as
 * NPC_Movement.paused, Time.deltaTime, Input.Held, hit points or currency, to create the needed
 * case. Enemies are paused wherever a shot or strike must land at a known spot.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job in JOBS.md, played as a player would.
/// </summary>
public class Job_Tests : Game_Test
{
	/// <summary>
	/// Reads the x of the first object with that name; it throws if none is left.
	/// </summary>
	private static float x (string name) { return find(name).transform.position.x; }

	[Fact]
	public void move_caps_speed_by_mode_and_stops_dead ()
	{
		// The player starts at the origin, so about 10 units here is the plain-walk distance for
		// this hold.
		play("hold D 60");
		Assert.InRange(x("Player"), 9.9f, 10.3f);
		// Letting go stops the body at once rather than slowing it down.
		Assert.Equal(Vector2.zero, part<Rigidbody2D>("Player").velocity);
		Assert.Equal(90, find("Player").transform.rotation.eulerAngles.z, 2);
		// The same hold with LeftShift adds about 16.2 units and with Z only about 1.2, so each
		// mode caps the speed differently.
		play("hold D+LeftShift 60");
		Assert.InRange(x("Player"), 26.1f, 26.5f);
		play("hold D+Z 60");
		Assert.InRange(x("Player"), 27.4f, 27.6f);
	}

	[Fact]
	public void fire_launches_a_projectile_toward_the_mouse ()
	{
		// The mouse at (5, 0) lies straight to the right of the player at the origin, so the shot
		// flies along x at 20 and the player turns to 90 degrees; one shot leaves 98 energy.
		play("wait 0.02", "mouse 5 0", "hold Space 1");
		Assert.Equal(90, find("Player").transform.rotation.eulerAngles.z, 2);
		Assert.Equal(20, part<Rigidbody2D>("Projectile").velocity.x, 3);
		Assert.Equal(98, part<User_Data>("Player").Current_Energy);
		Assert.Equal("Laser Fire", part<AudioSource>("Player").lastPlayed.name);
		Assert.True(part<User_Fire>("Player").Fire_Time > 0);
	}

	[Fact]
	public void a_shot_on_an_enemy_takes_damage ()
	{
		// Enemy 2 is held still so the shot aimed at (10, 10) reaches it within 0.7 s.
		NPC_Movement.paused = true;
		play("mouse 10 10", "hold Space 1", "wait 0.7");
		// One hit takes 20 of the enemy's 100 hit points and shows "-20" in red; the projectile is
		// removed on impact.
		Assert.Equal(80, part<NPC_Behavior>("Enemy 2").Hit_Points);
		Assert.Equal("-20", part<TextMesh>("Floating Text").text);
		Assert.Equal(Color.red, part<TextMesh>("Floating Text").color);
		Assert.Equal("Enemy Hit", part<AudioSource>("Enemy 2").lastPlayed.name);
		Assert.Null(find("Projectile"));
	}

	[Fact]
	public void killing_every_enemy_wins ()
	{
		// Zero and negative hit points both count as dead; after one short wait the enemies are
		// removed, the count is 0, the win pane shows and time stops.
		part<NPC_Behavior>("Enemy 1").Hit_Points = 0;
		part<NPC_Behavior>("Enemy 2").Hit_Points = -5;
		play("wait 0.1");
		Assert.Null(find("Enemy 1"));
		Assert.Equal(0, part<Win_Or_Lose>("Game State").Enemy_Count);
		Assert.True(find("Win Pane").activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void next_level_resets_and_credits_scroll ()
	{
		// Slash, the same key used by the rule tests to end a level, ends this one; loading scene
		// 2 must then reset the enemy count, hide the win pane, restart time and return the player
		// to the origin after it has moved.
		play("hold D 10", "hold Slash 1", "load 2");
		Assert.Equal(2, part<Win_Or_Lose>("Game State").Enemy_Count);
		Assert.False(find("Win Pane").activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(Vector3.zero, find("Player").transform.position);
		// Scene 4 has no Scene Controller, and its Credits object is between y 9 and 11 after 0.1
		// s.
		play("hold Slash 1", "load 4", "wait 0.1");
		Assert.Null(find("Scene Controller"));
		Assert.InRange(find("Credits").transform.position.y, 9, 11);
	}

	[Fact]
	public void a_dead_player_fades_out ()
	{
		// Game State is turned off because its lose check sets timeScale to 0, as the rule tests
		// show, which would freeze the fade.
		part<Win_Or_Lose>("Game State").enabled = false;
		part<User_Data>("Player").Current_Health = 0;
		// About halfway through the fade the collider is off and alpha is near 0.5; by 2.3 s the
		// player is removed.
		play("wait 1.1");
		Assert.False(part<PolygonCollider2D>("Player").enabled);
		Assert.InRange(part<SpriteRenderer>("Player").color.a, 0.4f, 0.6f);
		play("wait 1.2");
		Assert.Null(find("Player"));
	}

	[Fact]
	public void enemies_wander_near_their_start_unless_paused ()
	{
		NPC_Movement.paused = true;
		play("wait 1");
		// The positions are compared as strings, so an enemy that stays paused must still read
		// exactly as (-10, 10, 0).
		Assert.Equal(new Vector3(-10, 10, 0).ToString(), find("Enemy 1").transform.position.ToString());
		NPC_Movement.paused = false;
		play("wait 10");
		Vector2 Start = new Vector2(-10, 10);
		// Unpaused, the enemy moves but stays within 4.5 units of its start.
		Assert.NotEqual(Start, (Vector2)find("Enemy 1").transform.position);
		Assert.InRange(Vector2.Distance(Start, find("Enemy 1").transform.position), 0, 4.5f);
		// The enemy is placed 6 units from its start with no speed; it must come back within 4.5
		// units.
		find("Enemy 1").transform.position = new Vector3(-4, 10, 0);
		part<Rigidbody2D>("Enemy 1").velocity = Vector2.zero;
		play("wait 5");
		Assert.InRange(Vector2.Distance(Start, find("Enemy 1").transform.position), 0, 4.5f);
	}

	[Fact]
	public void shot_trash_drops_scrap_that_pays_currency ()
	{
		// Aiming at (0, 5) sends the shot up into the trash, which is replaced by scrap carrying a
		// positive Amount.
		play("mouse 0 5", "hold Space 1", "wait 0.3");
		Assert.Null(find("Trash"));
		float Amount = part<Scrap_Behavior>("Scrap").Amount;
		Assert.True(Amount > 0);
		part<User_Data>("Player").Currency_Multiplier = 2;
		// Walking up into the scrap collects it; with multiplier 2 the currency ends at twice
		// Amount, while the floating text shows the unmultiplied "+Amount".
		play("hold W 60");
		Assert.Null(find("Scrap"));
		Assert.Equal(Amount * 2, part<User_Data>("Player").Currency);
		Assert.Equal("+" + Amount, part<TextMesh>("Floating Text").text);
	}

	[Fact]
	public void a_switch_unlocks_the_door_that_r_opens ()
	{
		// R beside the locked door does nothing; R at the switch to the left turns it on; R back
		// at the door then opens it, moving it to layer 18 with the open sprite, and R again
		// closes it.
		play("hold D 1", "hold R 1");
		Assert.False(part<Door_Behavior>("Door").Open);
		play("hold A 1", "hold R 1");
		Assert.Equal("Switch On", part<SpriteRenderer>("Switch").sprite.name);
		play("hold D 1", "hold R 1");
		Assert.True(part<Door_Behavior>("Door").Open);
		Assert.Equal(18, find("Door").layer);
		Assert.Equal("Door Open", part<SpriteRenderer>("Door").sprite.name);
		play("hold R 1");
		Assert.False(part<Door_Behavior>("Door").Open);
		// A frame twice the physics step, then half of it
		Time.deltaTime = 0.04f;
		// Whether the frame is longer or shorter than the physics step, each R press toggles the
		// door exactly once.
		play("hold R 1");
		Assert.True(part<Door_Behavior>("Door").Open);
		Time.deltaTime = 0.01f;
		play("hold R 1");
		Assert.False(part<Door_Behavior>("Door").Open);
	}

	[Fact]
	public void pause_tracks_volume_and_unstick ()
	{
		// Escape shows the pause panel and stops time; a second Escape hides it and play resumes.
		play("hold Escape 1");
		Assert.True(find("Pause Panel").activeSelf);
		Assert.Equal(0, Time.timeScale);
		play("hold Escape 1", "hold D 5");
		Assert.False(find("Pause Panel").activeSelf);
		// One nextTrack click shows Track Two; four clicks in all bring playback back to Track
		// One.
		play("click \"Scene Controller\" nextTrack \"Track Text\"");
		Assert.Equal("Now Playing:\nTrack Two", part<Text>("Track Text").text);
		play("click \"Scene Controller\" nextTrack \"Track Text\"", "click \"Scene Controller\" nextTrack \"Track Text\"", "click \"Scene Controller\" nextTrack \"Track Text\"");
		Assert.Equal("Track One", part<AudioSource>("Scene Controller").lastPlayed.name);
		// The music slider sets the controller's AudioSource volume, while the effect slider only
		// stores Effect_Volume.
		play("click \"Scene Controller\" musicVolume \"Music Slider\" 0.5", "click \"Scene Controller\" effectVolume \"Effect Slider\" 0.25");
		Assert.Equal(0.5f, part<AudioSource>("Scene Controller").volume);
		Assert.Equal(0.25f, part<Scene_Data>("Scene Controller").Effect_Volume);
		play("click \"Scene Controller\" playEffect \"Button Press\"");
		Assert.Equal("Button Press", part<AudioSource>("Scene Controller").lastPlayed.name);
		// unstickPlayer puts the player back at the origin.
		play("click \"Game State\" unstickPlayer");
		Assert.Equal(Vector3.zero, find("Player").transform.position);
	}

	[Fact]
	public void health_energy_and_armour_regenerate_to_their_maxima ()
	{
		User_Data Data = part<User_Data>("Player");
		// Starting from 100 health, 50 energy and 99.95 armour, 1.5 s gives 101, 52 and 100.05.
		play("wait 0.02");
		Data.Current_Health = 100;
		Data.Current_Energy = 50;
		Data.Current_Armor = 99.95f;
		play("wait 1.5");
		Assert.Equal(101, Data.Current_Health);
		Assert.Equal(52, Data.Current_Energy);
		Assert.Equal(100.05f, Data.Current_Armor, 3);
		// Armour may briefly pass 100, but one more second brings it back to exactly 100.
		play("wait 1");
		Assert.Equal(100, Data.Current_Armor);
	}

	[Fact]
	public void each_shop_upgrade_levels_up_and_pays ()
	{
		part<User_Data>("Player").Currency = 10000;
		play("wait 0.02");
		// Only the direct children of Shop are clicked. Each click uses a method name made from
		// the pane name by lowering the first letter and removing spaces, so "Assassin One" gives
		// assassinOne.
		foreach (GameObject Pane in find("Shop").GetComponentsInChildren<Transform>().Select(t => t.gameObject).Where(g => g.transform.parent == find("Shop").transform))
		{
			play("click Player " + char.ToLower(Pane.name[0]) + Pane.name.Substring(1).Replace(" ", "") + " \"" + Pane.name + "\"");
			Assert.StartsWith("1/", Pane.transform.FindChild("Count Background").GetComponent<Text>().text);
			Assert.StartsWith("Cost: ", Pane.transform.FindChild("Cost Background").GetComponent<Text>().text);
		}
		// The first level of every pane together costs 5750 of the 10000.
		Assert.Equal(1.25f, part<User_Fire>("Player").Damage_Multiplier);
		Assert.Equal(2, part<Assassinate_Ability>("Player").Damage_Multiplier);
		Assert.Equal(1, part<User_Fire>("Player").Bounces);
		Assert.Equal(10000 - 5750, part<User_Data>("Player").Currency);
	}

	[Fact]
	public void talent_trees_are_bought_then_turn_on_their_abilities ()
	{
		part<User_Data>("Player").Currency = 100;
		// A talent is refused while its tree is not yet bought.
		play("wait 0.02", "click \"Assassin Tree\" activateAssassin \"Cloak Icon\"");
		Assert.False(part<Cloak_Ability>("Player").enabled);
		// The three trees cost exactly the 100 currency; buying one hides the cover of the Soldier
		// Tree, and the Ghost pane is open but the Assassin pane is not.
		play("click \"Soldier Tree\" activateSoldierTree", "click \"Ghost Tree\" activateGhostTree", "click \"Assassin Tree\" activateAssassinTree");
		Assert.False(find("Soldier Tree Cover").activeSelf);
		Assert.True(find("Ghost Tree Pane").activeSelf);
		Assert.False(find("Assassin Tree Pane").activeSelf);
		Assert.Equal(0, part<User_Data>("Player").Currency);
		play("click \"Soldier Tree\" activateSoldier", "click \"Ghost Tree\" activateGhost \"Phase UI\"", "click \"Soldier Tree\" activateOverlord");
		Assert.True(part<Blend_Ability>("Player").enabled);
		Assert.True(part<Phase_Ability>("Player").enabled);
		Assert.True(find("Phase UI").activeSelf);
		Assert.True(part<Manipulate_Ability>("Player").enabled);
		play("click \"Soldier Tree\" activatePanel \"Pause Panel\"");
		Assert.True(find("Pause Panel").activeSelf);
	}

	[Fact]
	public void phase_tints_and_passes_then_recharges ()
	{
		part<User_Data>("Player").Currency = 50;
		// V moves the player to layer 8 with the phase tint at a cost of 20 energy.
		play("wait 0.02", "click \"Ghost Tree\" activateGhostTree", "click \"Ghost Tree\" activateGhost \"Phase UI\"", "hold V 1");
		Assert.Equal(8, find("Player").layer);
		Assert.Equal(part<Phase_Ability>("Player").Tint, part<SpriteRenderer>("Player").color);
		Assert.Equal(80, part<User_Data>("Player").Current_Energy);
		// Four seconds after a second V the player is still on layer 8; after 5.5 s it is back on
		// layer 9 and white, and V then does nothing while the Phase Bar refills.
		play("hold V 1", "wait 4");
		Assert.Equal(8, find("Player").layer);
		play("wait 1.5");
		Assert.Equal(9, find("Player").layer);
		Assert.Equal(Color.white, part<SpriteRenderer>("Player").color);
		Assert.InRange(find("Phase Bar").transform.position.x, 90, 100);
		play("hold V 1");
		Assert.Equal(9, find("Player").layer);
	}

	[Fact]
	public void blend_while_standing_still ()
	{
		part<User_Data>("Player").Currency = 50;
		// Standing still for 0.1 s after buying blends the player and applies the blend tint.
		play("wait 0.02", "click \"Soldier Tree\" activateSoldierTree", "click \"Soldier Tree\" activateSoldier", "wait 0.1");
		Assert.True(part<User_Data>("Player").isBlended());
		Assert.Equal(part<Blend_Ability>("Player").Tint, part<SpriteRenderer>("Player").color);
		// Adding D straight to Input.Held makes the player move, which ends the blend.
		Input.Held.Add(KeyCode.D);
		play("wait 0.1");
		Assert.False(part<User_Data>("Player").isBlended());
	}

	[Fact]
	public void cloak_hides_for_a_while_then_recharges ()
	{
		part<User_Data>("Player").Currency = 50;
		// C cloaks the player with a see-through colour for 20 energy; the cloak ends within 5.5
		// s, Refill_Time is 15, and C is then refused.
		play("wait 0.02", "click \"Assassin Tree\" activateAssassinTree", "click \"Assassin Tree\" activateAssassin \"Cloak Icon\"", "hold C 1");
		Assert.True(part<User_Data>("Player").isCloaked);
		Assert.True(part<SpriteRenderer>("Player").color.a < 1);
		Assert.Equal(80, part<User_Data>("Player").Current_Energy);
		play("wait 5.5");
		Assert.False(part<User_Data>("Player").isCloaked);
		Assert.Equal(15, part<Cloak_Ability>("Player").Refill_Time);
		play("hold C 1");
		Assert.False(part<User_Data>("Player").isCloaked);
	}

	[Fact]
	public void assassinate_strikes_an_enemy_within_reach ()
	{
		NPC_Movement.paused = true;
		// Enemy 1 is placed 2 units to the right of the player at the origin so it is within
		// reach; the strike takes 50 of its 100 hit points, leaves Enemy 2 untouched and costs 10
		// energy.
		find("Enemy 1").transform.position = new Vector3(2, 0, 0);
		part<User_Data>("Player").Currency = 50;
		play("wait 0.02", "click \"Assassin Tree\" activateAssassinTree", "click \"Assassin Tree\" activateAssassin \"Cloak Icon\"", "hold F 1");
		Assert.Equal(50, part<NPC_Behavior>("Enemy 1").Hit_Points);
		Assert.Equal(100, part<NPC_Behavior>("Enemy 2").Hit_Points);
		Assert.Equal(90, part<User_Data>("Player").Current_Energy);
		Assert.Equal("-50", part<TextMesh>("Floating Text").text);
	}

	[Fact]
	public void take_over_an_enemy_and_hand_control_back ()
	{
		// Q takes over Enemy 1: the enemy turns yellow and the player's own fire is turned off.
		play("wait 0.02", "click \"Soldier Tree\" activateOverlord", "hold Q 1");
		Assert.False(part<User_Fire>("Player").enabled);
		Assert.Equal(Color.yellow, part<SpriteRenderer>("Enemy 1").color);
		float Start = x("Enemy 1");
		// Keys now move and fire the enemy 2 to 5 units, while the player stays at x 0 and the
		// camera follows the enemy.
		play("hold D 30", "hold Space 1");
		Assert.InRange(x("Enemy 1") - Start, 2, 5);
		Assert.Equal(0, x("Player"));
		Assert.Equal(x("Enemy 1"), x("Main Camera"));
		Assert.NotNull(find("Projectile"));
		// focusPlayer hands control back: the player moves, the camera follows it, and the control
		// components are removed from the enemy; Q then takes over again.
		play("click Player focusPlayer", "hold D 30", "hold Space 1");
		Assert.True(x("Player") > 3);
		Assert.Equal(x("Player"), x("Main Camera"));
		Assert.Null(part<Manipulate_Fire>("Enemy 1"));
		Assert.Null(part<User_Movement>("Enemy 1"));
		play("hold Q 1");
		Assert.True(part<Manipulate_Ability>("Player").Manipulating);
	}

	[Fact]
	public void the_camera_stays_over_the_player ()
	{
		// After a diagonal walk the camera matches the player in x and y and stays at z -10.
		play("hold W+D 30");
		Assert.Equal(find("Player").transform.position.x, x("Main Camera"));
		Assert.Equal(find("Player").transform.position.y, find("Main Camera").transform.position.y);
		Assert.Equal(-10, find("Main Camera").transform.position.z);
	}
}
