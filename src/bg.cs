/*
 * Shows the default webcam feed on a RawImage and scales the object to fill the main camera's view
 * at its z position.
 */
using UnityEngine;
using UnityEngine.UI;

public class bg : MonoBehaviour {
	private WebCamTexture wct;
	private float distance;
	void Start () {
		distance = this.gameObject.transform.position.z;
		wct= new WebCamTexture ();
		GetComponent <RawImage>().texture =  wct;
		wct.Play();
		//find height
		double height = 2 * Mathf.Tan (0.5f * Camera.main.fieldOfView * Mathf.Deg2Rad) * distance;
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			height = - height;
		}
		//find width
		double width = height * Screen.width / Screen.height;
		//assign
		transform.localScale = new Vector3(System.Convert.ToSingle(width), System.Convert.ToSingle(height), 1);
	}

	void OnDestroy () {
		wct.Stop();
	}
	
}
