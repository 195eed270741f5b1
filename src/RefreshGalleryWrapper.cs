/*
 * Sends gallery requests to a static Java class through AndroidJavaClass, and passes the path
 * straight on as the one argument; on any platform other than Android, both methods do nothing.
 */
using UnityEngine;

public class RefreshGalleryWrapper : MonoBehaviour {

	private void SetGalleryPath(){

		if (Application.platform == RuntimePlatform.Android) {
						AndroidJavaClass ajc = new AndroidJavaClass ("com.astricstore.androidutil.AndroidGallery");
						ajc.CallStatic ("SetGalleryPath");
				}

	}

	private void RefreshGallery(string path){

		if (Application.platform == RuntimePlatform.Android) {
						AndroidJavaClass ajc = new AndroidJavaClass ("com.astricstore.androidutil.AndroidGallery");
						ajc.CallStatic ("RefreshGallery", path);
				}

	}
}
