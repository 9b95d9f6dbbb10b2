using UnityEngine;

/// Handle clicking back button on Android.
public class BackExit : MonoBehaviour {

	/// Unity function called evry frame.
	public void Update() {

		/// For android.
		if (Application.platform == RuntimePlatform.Android) {

			// Escape key is the back key.
			if (Input.GetKeyUp(KeyCode.Escape)) {

				// Close the app.
				Application.Quit();
			}
		}
	}
}
