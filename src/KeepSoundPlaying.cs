using UnityEngine;

public class KeepSoundPlaying : WizardBehaviour 
{
	static KeepSoundPlaying instance = null;
	public static KeepSoundPlaying Instance {
		get {return instance;}
	}
	
	/// <summary>
	/// The first instance survives scene loads; copies from reloaded scenes destroy themselves so
	/// only one stays.
	/// </summary>
	void Awake()
	{
		//If we don't have an [_instance] set yet or it isn't us
		if(instance != null && instance != this)
		{
			//Destroy ourselves, we don't want to have more than
			//one [_instance] of Music
			Destroy(this.gameObject);
			return;
		}

		//Otherwise set the static [_instance] variable to ourselves,

		instance = this;

		//And set ourselves to not being destroyed
		//when a new level loads
		DontDestroyOnLoad(this.gameObject);
	}
}
