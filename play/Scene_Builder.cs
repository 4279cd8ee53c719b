/*
 * Builds the whole game world on Engine and starts it at level 1. start empties the engine, clears
 * a static pause flag and registers buildLevel as Engine.Level_Builder. It then makes the Scene
 * Controller tree, with the player, camera and canvas UI wired to one another, and calls
 * Application.LoadLevel(1), which calls buildLevel in turn. The helpers make, place and pane
 * create named objects under a parent, and clip makes a placeholder clip and records it in Clips,
 * where Player_Input looks clip arguments up by name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes as the Unity scenes would hold them, with blank placeholder sprites and named
/// placeholder clips: the Scene Controller that lives across levels, levels 1 to 3 and the credits.
/// </summary>
public static class Scene_Builder
{
	/// <summary>
	/// Only clip fills this, and a name made twice keeps the newer clip. After a level loads, for
	/// example, "Enemy Hit" maps to the clip given to Enemy 2.
	/// </summary>
	public static readonly Dictionary<string, AudioClip> Clips = new Dictionary<string, AudioClip>();

	// Starts a new game on an empty engine at level 1
	public static void start ()
	{
		// Must come first, because each new GameObject adds itself to Engine.Objects. Without it,
		// objects of an earlier game would stay in the world.
		Engine.Reset();
		// A static field, which Engine.Reset does not clear.
		NPC_Movement.paused = false;
		// Must be set before the LoadLevel call at the end, which calls it; a null builder would
		// load an empty level.
		Engine.Level_Builder = buildLevel;

		GameObject Controller = make("Scene Controller", null, typeof(AudioSource));
		Scene_Data Data = Controller.AddComponent<Scene_Data>();
		Data.Button_Press = clip("Button Press");
		Data.Scrap_Sprite = new Sprite { name = "Scrap" };
		Data.Background_Music = new[] { clip("Track One"), clip("Track Two"), clip("Track Three"), clip("Track Four") };

		// Components are added in the listed order, and any behaviour's Awake runs inside make,
		// before the fields below are set. Start runs only on the first Engine.Frame, by which
		// time those fields are set.
		GameObject Player = make("Player", Controller, typeof(Rigidbody2D), typeof(PolygonCollider2D), typeof(SpriteRenderer), typeof(AudioSource),
			typeof(User_Data), typeof(User_Fire), typeof(User_Movement), typeof(Player_Death),
			typeof(Phase_Ability), typeof(Cloak_Ability), typeof(Assassinate_Ability), typeof(Blend_Ability), typeof(Manipulate_Ability));
		Player.layer = 9;
		Player.GetComponent<Rigidbody2D>().gravityScale = 0;
		User_Fire Fire = Player.GetComponent<User_Fire>();
		Fire.User_Sprite = Player;
		Fire.Projectile = new Sprite { name = "Laser" };
		Fire.Fire_Clip = clip("Laser Fire");
		Fire.Hit_Clip = clip("Laser Hit");
		User_Movement Movement = Player.GetComponent<User_Movement>();
		Movement.User_Sprite = Player;
		Movement.Offset_Angle = 90;
		Phase_Ability Phase = Player.GetComponent<Phase_Ability>();
		Phase.User_Sprite = Player;
		Phase.Tint = new Color(0.5f, 0.5f, 1, 0.5f);
		// The talent trees turn these on
		foreach (Behaviour Ability in new Behaviour[] { Phase, Player.GetComponent<Cloak_Ability>(), Player.GetComponent<Assassinate_Ability>(), Player.GetComponent<Blend_Ability>(), Player.GetComponent<Manipulate_Ability>() })
		{
			// Engine.live skips disabled behaviours, so these get neither Start nor Update until
			// something enables them.
			Ability.enabled = false;
		}

		GameObject Camera_Object = make("Main Camera", Controller, typeof(Camera), typeof(Camera_Follow));
		// Camera_Follow copies only x and y, so this z of -10 stays.
		Camera_Object.transform.position = new Vector3(0, 0, -10);
		Camera_Object.GetComponent<Camera_Follow>().User_Sprite = Player;

		GameObject UI = make("Canvas", Controller, typeof(Canvas));
		Data.Pause_Panel = pane("Pause Panel", UI);
		Win_Or_Lose Game_State = make("Game State", UI, typeof(Win_Or_Lose)).GetComponent<Win_Or_Lose>();
		Game_State.User_Sprite = Player;
		Game_State.Win_Pane = pane("Win Pane", UI);
		Game_State.Lose_Pane = pane("Lose Pane", UI);
		Game_State.Total_Win_Pane = pane("Total Win Pane", UI);

		GameObject Shop = make("Shop", UI);
		foreach (string Tree in new[] { "Soldier", "Assassin", "Ghost" })
		{
			foreach (string Rank in new[] { "One", "Two", "Three", "Four" })
			{
				GameObject Shop_Pane = make(Tree + " " + Rank, Shop);
				make("Count Background", Shop_Pane, typeof(Text));
				make("Cost Background", Shop_Pane, typeof(Text));
			}
			Talent_Cover Cover = make(Tree + " Tree", UI, typeof(Talent_Cover)).GetComponent<Talent_Cover>();
			Cover.User_Sprite = Player;
			Cover.Cost_Text = make(Tree + " Tree Cost", Cover.gameObject, typeof(Text)).GetComponent<Text>();
			Cover.Tree_Cover = make(Tree + " Tree Cover", Cover.gameObject);
			Cover.Tree_Pane = pane(Tree + " Tree Pane", Cover.gameObject);
		}

		// The ability items that activateAssassin and activateGhost show
		pane("Cloak Icon", UI);
		GameObject Phase_UI = pane("Phase UI", UI);
		// Listing RectTransform makes the GameObject constructor use one as the transform, which
		// the cast on the next line needs.
		Phase_Icon Bar = make("Phase Bar", Phase_UI, typeof(RectTransform), typeof(Phase_Icon)).GetComponent<Phase_Icon>();
		((RectTransform)Bar.transform).sizeDelta = new Vector2(100, 10);
		Bar.User_Sprite = Player;
		Bar.Canvas_UI = UI.GetComponent<Canvas>();

		make("Track Text", UI, typeof(Text));
		make("Music Slider", UI, typeof(Slider)).GetComponent<Slider>().value = 1;
		make("Effect Slider", UI, typeof(Slider)).GetComponent<Slider>().value = 1;

		// Calls buildLevel(1) through Level_Builder and sends OnLevelWasLoaded to live behaviours;
		// Start still waits for the first frame.
		Application.LoadLevel(1);
	}

	// Levels 1 to 3 hold enemies, trash, walls and a door with its switch; level 4 the credits
	private static void buildLevel (int level)
	{
		// Level 4 builds only the credits; every other number, in 1 to 3 or not, gets the same
		// layout below.
		if (level == 4)
		{
			GameObject Credits = make("Credits", null, typeof(Text), typeof(Scroll_Credits));
			Credits.GetComponent<Text>().text = "Thanks for playing";
			Credits.GetComponent<Scroll_Credits>().Scrolling_Text = Credits;
			return;
		}
		GameObject Enemies = make("Enemies", null);
		for (int i = 0; i < 2; i++)
		{
			// 20 * i - 10 puts Enemy 1 at (-10, 10) and Enemy 2 at (10, 10). Layer 11 is the layer
			// Assassinate_Ability searches with its 1<<11 mask.
			GameObject Enemy = place(make("Enemy " + (i + 1), Enemies, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(SpriteRenderer), typeof(AudioSource), typeof(NPC_Behavior), typeof(NPC_Movement)), 20 * i - 10, 10, 11);
			Enemy.GetComponent<Rigidbody2D>().gravityScale = 0;
			Enemy.GetComponent<NPC_Behavior>().Hit_Sound = clip("Enemy Hit");
			NPC_Movement Wander = Enemy.GetComponent<NPC_Movement>();
			Wander.NPC_Sprite = Enemy;
			Wander.Body = Enemy.GetComponent<Rigidbody2D>();
		}
		place(make("Trash", null, typeof(CircleCollider2D), typeof(SpriteRenderer), typeof(Trash_Drop)), 0, 6, 0);
		place(make("Wall", null, typeof(CircleCollider2D)), 0, -6, 15);
		place(make("Outer Wall", null, typeof(CircleCollider2D)), 6, -6, 16);

		// Layer 17 matches a closed door; Door_Behavior's Update resets it to 17 or 18 from Open
		// each frame.
		GameObject Door = place(make("Door", null, typeof(CircleCollider2D), typeof(SpriteRenderer), typeof(Door_Behavior)), 3, 0, 17);
		Door.GetComponent<Door_Behavior>().Door_Open = new Sprite { name = "Door Open" };
		Door.GetComponent<Door_Behavior>().Door_Closed = new Sprite { name = "Door Closed" };
		Switch_Behavior Toggle = place(make("Switch", null, typeof(CircleCollider2D), typeof(SpriteRenderer), typeof(Switch_Behavior)), -3, 0, 19).GetComponent<Switch_Behavior>();
		Toggle.Attached_Door = Door;
		Toggle.Switch_On = new Sprite { name = "Switch On" };
		Toggle.Switch_Off = new Sprite { name = "Switch Off" };
	}

	private static GameObject make (string name, GameObject parent, params Type[] components)
	{
		GameObject Made = new GameObject(name, components);
		// A null parent makes a root, which Application.LoadLevel destroys with its whole tree
		// unless it is marked kept.
		Made.transform.SetParent(parent?.transform);
		return Made;
	}

	private static GameObject place (GameObject made, float x, float y, int layer)
	{
		made.transform.position = new Vector3(x, y, 0);
		made.layer = layer;
		return made;
	}

	// A UI item that starts hidden
	private static GameObject pane (string name, GameObject parent)
	{
		GameObject Made = make(name, parent);
		// Hidden only after creation, since a new GameObject starts active.
		Made.SetActive(false);
		return Made;
	}

	private static AudioClip clip (string name)
	{
		return Clips[name] = new AudioClip { name = name, length = 0.5f };
	}
}
