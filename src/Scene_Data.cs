using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Persists across scene loads and holds the music, volume levels and pause state that other
/// scripts read.
/// </summary>
public class Scene_Data : MonoBehaviour
{
	public GameObject Pause_Panel;

	//This is to play noises when this scene's buttons are pressed
	public AudioClip Button_Press;
	public Sprite Scrap_Sprite;

	[HideInInspector]
	public bool Paused;

	public float Volume = 1;
	public float Effect_Volume = 1;

	public AudioClip[] Background_Music = new AudioClip[4];

	private AudioSource Source;
	private int Current_Track;
	private string[] Track_Info;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		// Resets timeScale so a game paused in an earlier scene is running again.
		Time.timeScale = 1;
	}

	// Use this for initialization
	void Start ()
	{
		//Loads the info list with the track names
		Track_Info = new string[Background_Music.Length];

		for(int i = 0;i<Background_Music.Length;i++)
		{
			// Every slot of Background_Music must be filled, or this line fails.
			Track_Info[i]=Background_Music[i].name;
		}

		Source = gameObject.GetComponent<AudioSource>();
		Source.volume = Volume;

		Source.clip = Background_Music[Current_Track];
		Source.Play();
	}

	//Destroy self if loading level 4
	void OnLevelWasLoaded(int level)
	{
		// Destroyed when scene 4 loads, so a new controller there does not run alongside this one.
		if(level ==4)
		{
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Use Escape Button to pause data and give pause menu
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// The panel is shown before time stops and time runs again before it is hidden.
			Paused = !Paused;
			if(Paused)
			{
				Pause_Panel.SetActive(true);
				Time.timeScale = 0;
			}
			else
			{
				Time.timeScale = 1;
				Pause_Panel.SetActive(false);
			}
		}
	}

	//Play Track button activation
	public void nextTrack (Text Track_Text)
	{
		Current_Track ++;

		// Wraps to the first track after the last.
		if(Current_Track >= Background_Music.Length)
		{
			Current_Track = 0;
		}

		Source.clip = Background_Music[Current_Track];
		Track_Text.text = "Now Playing:\n"+Track_Info[Current_Track];
		Source.Play();
	}

	//Self-explanatory. These two functions are for sliders in the options menu
	public void musicVolume(Slider Volume_Slider)
	{
		Volume = Volume_Slider.value;
		Source.volume = Volume;
	}

	public void effectVolume(Slider Volume_Slider)
	{
		// Read each time a sound plays, so it applies to the next sound only.
		Effect_Volume = Volume_Slider.value;
	}

	//Play effect, takes noise to play as input
	public void playEffect (AudioClip Effect)
	{
		Source.PlayOneShot(Effect,Effect_Volume);
	}
}
