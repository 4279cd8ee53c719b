/*
 * These tests cover the edge cases behind the game tasks: stopping on one axis only, armour
 * absorbing damage before health, firing refused for lack of energy or by cooldown, wall hits with
 * and without bounces, shop levels refused or maxed out, the lose check running before the win
 * check, the cheat keys, and the final win pane. Each test builds its case directly in component
 * fields or by constructing a Projectile, then plays on.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules, branches and refusals that the jobs rest on.
/// </summary>
public class Rule_Tests : Game_Test
{
	/// <summary>
	/// Counts every live object named Projectile, so shots that have hit something but are not yet
	/// removed are still included.
	/// </summary>
	private static int projectiles () { return Engine.Objects.Count(g => g.name == "Projectile"); }

	private static string shop_text (string pane, string background) { return find(pane).transform.FindChild(background).GetComponent<Text>().text; }

	[Fact]
	public void a_key_let_go_stops_only_its_axis ()
	{
		// Holding W and D together, then letting go of D, must zero only the x velocity, leaving
		// (0, 10).
		Input.Held.UnionWith(new[] { KeyCode.W, KeyCode.D });
		play("wait 0.5");
		Input.Held.Remove(KeyCode.D);
		play("wait 0.02");
		Assert.Equal(new Vector2(0, 10), part<Rigidbody2D>("Player").velocity);
	}

	[Fact]
	public void an_enemy_shot_takes_armour_before_health ()
	{
		NPC_Movement.paused = true;
		play("wait 0.02");
		part<User_Data>("Player").Current_Armor = 10;
		// Enemy 1 fires at the player; 10 armour ends at 0 and health ends at 240, so the part of
		// the hit that armour could not take passes to health.
		new Projectile(find("Enemy 1"), null, new Vector2(16, -12), 20, Scene_Builder.Clips["Laser Hit"], 0, false);
		play("wait 0.7");
		Assert.Equal(0, part<User_Data>("Player").Current_Armor, 1);
		Assert.Equal(240, part<User_Data>("Player").Current_Health);
		part<User_Data>("Player").Current_Armor = 50;
		// A hit smaller than the armour takes armour only: 50 drops to 45 and health stays at 240.
		part<User_Data>("Player").damagePlayer(5);
		Assert.Equal(45, part<User_Data>("Player").Current_Armor);
		Assert.Equal(240, part<User_Data>("Player").Current_Health);
	}

	[Fact]
	public void no_fire_without_energy_or_before_the_cooldown ()
	{
		play("wait 0.02", "mouse -5 -5");
		part<User_Data>("Player").Current_Energy = 1;
		// With 1 energy no shot is made; at 100 energy the cooldown limits a 20-step hold to one
		// shot, and with Rate_Multiplier 0.5 the count reaches 3.
		play("hold Space 5");
		Assert.Equal(0, projectiles());
		part<User_Data>("Player").Current_Energy = 100;
		play("hold Space 20");
		Assert.Equal(1, projectiles());
		part<User_Fire>("Player").Rate_Multiplier = 0.5f;
		play("wait 0.5", "hold Space 20");
		Assert.Equal(3, projectiles());
	}

	[Fact]
	public void a_shot_on_a_wall_spends_a_bounce_or_is_gone ()
	{
		NPC_Movement.paused = true;
		// Aiming down hits a wall: with no bounces left the sprite hides and Laser Hit plays, and
		// the shot is removed 0.5 s later.
		play("mouse 0 -5", "hold Space 1", "wait 0.2");
		Assert.False(part<SpriteRenderer>("Projectile").enabled);
		Assert.Equal("Laser Hit", part<AudioSource>("Projectile").lastPlayed.name);
		play("wait 0.5");
		Assert.Equal(0, projectiles());
		part<User_Fire>("Player").Bounces = 1;
		// With one bounce, the shot spends its bounce on the wall and keeps its collider on.
		play("hold Space 1", "wait 0.2");
		Assert.Equal(0, part<Projectile_Behavior>("Projectile").Bounces);
		Assert.True(part<CircleCollider2D>("Projectile").enabled);
	}

	[Fact]
	public void a_shop_level_needs_the_currency_and_the_last_clears_its_cost ()
	{
		User_Data Data = part<User_Data>("Player");
		Data.Currency = 1000;
		// The first level costs 1000 and leaves 0, so the second click is refused; the pane then
		// shows a cost of 2000.
		play("wait 0.02", "click Player assassinOne \"Assassin One\"", "click Player assassinOne \"Assassin One\"");
		Assert.Equal("1/2", shop_text("Assassin One", "Count Background"));
		Assert.Equal("Cost: 2000", shop_text("Assassin One", "Cost Background"));
		Assert.Equal(0, Data.Currency);
		Data.Currency = 5000;
		// The second level leaves 3000 of 5000; a maxed pane shows "2/2" and an empty cost.
		play("click Player assassinOne \"Assassin One\"", "click Player assassinOne \"Assassin One\"");
		Assert.Equal("2/2", shop_text("Assassin One", "Count Background"));
		Assert.Equal("", shop_text("Assassin One", "Cost Background"));
		Assert.Equal(3000, Data.Currency);
		Assert.Equal(2, part<Assassinate_Ability>("Player").Distance_Multiplier);
	}

	[Fact]
	public void defeat_is_checked_before_victory_and_the_cheats_work ()
	{
		play("wait 0.02");
		part<User_Data>("Player").Current_Health = 0;
		// At zero health, Slash shows the lose pane and not the win pane.
		play("hold Slash 1");
		Assert.True(find("Lose Pane").activeSelf);
		Assert.False(find("Win Pane").activeSelf);
		Assert.Equal(0, Time.timeScale);
		// Comma and Period restore health to 250 and currency to 1000.
		play("hold Comma 1", "hold Period 1");
		Assert.Equal(250, part<User_Data>("Player").Current_Health);
		Assert.Equal(1000, part<User_Data>("Player").Currency);
	}

	[Fact]
	public void the_last_level_shows_the_total_win ()
	{
		// On scene 3, ending the level shows the Total Win Pane instead of the Win Pane.
		play("load 3", "hold Slash 1");
		Assert.True(find("Total Win Pane").activeSelf);
		Assert.False(find("Win Pane").activeSelf);
	}
}
