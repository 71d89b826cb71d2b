using UnityEngine;
// This Class is used for the music manager to don't destroy the instance of the music through different scenes.
public class MyUnitySingleton: MonoBehaviour {
	
	private static MyUnitySingleton instance = null;
	
	public static MyUnitySingleton Instance {
		get { return instance; }
	}
	
	void Awake() {
		if (instance != null && instance != this) {
			Destroy(this.gameObject);
			return;
			
		} else {
			instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
	}
	
}
