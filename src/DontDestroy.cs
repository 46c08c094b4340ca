using UnityEngine;

public class DontDestroy : MonoBehaviour {	
	void Awake () {
		// Moves this object to the persistent scene, so it survives scene loads.
		DontDestroyOnLoad(gameObject);	
	}// END SEQUENCE: voId Awake().
}// END OF LINE: class DontDestroy : MonoBehaviour.
