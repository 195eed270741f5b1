using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Downloads a roadmap without labels and puts it on this object's material, where generateFence
/// reads it.
/// </summary>
public class GoogleMap : MonoBehaviour
{
    // Waits until the location service that OnStartup starts gives a position.
    IEnumerator Start()
    {
        while (Input.location.status != LocationServiceStatus.Running)
        {
            yield return null;
        }
        Refresh(Input.location.lastData.latitude, Input.location.lastData.longitude);
    }

    public void Refresh(double latitude, double longitude)
    {
        // Refresh map whith (latitude,longitude) at zoom
        StartCoroutine(_myRefresh(latitude, longitude));
    }

    // Get map with lat and longitude
    private IEnumerator _myRefresh(double latitude, double longitude)
    {
        string url = "http://maps.googleapis.com/maps/api/staticmap";
        string qs = string.Empty;

        // Create http request string for get map form internet. Use localisation, zoom, scale, sensor
        // with 1 scale and not use your appliation in satellite view
        qs += "center=" + latitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + longitude.ToString(System.Globalization.CultureInfo.InvariantCulture);
        // Zoom 15 and size 512 must match the 2^15, 512 and 51.2 constants in
        // generateFence.calculateFence.
        qs += "&zoom=15&size=512x512&scale=1&maptype=roadmap&style=element:labels|visibility:off&sensor=false";

        // get response of a request for static map from google api
        WWW req = new WWW(url + "?" + qs);
        yield return req;

        // Error management, if connection are not good
        if (!string.IsNullOrEmpty(req.error))
       {
            // Children 4 and 6 of the calibration screen are expected to be Text elements.
            UImanager.getcalibrationScreen().transform.GetChild(4).GetComponent<Text>().text = "Loading map error !";
            UImanager.getcalibrationScreen().transform.GetChild(6).GetComponent<Text>().text = "Please check your GPS and Internet connection and relaunch the game.";
            yield break;
        }

        // If texture not good reload (bad image pixel width)
        if (req.texture.height != 512)
        {
            StartCoroutine(_myRefresh(latitude, longitude));
        }
        else // else save latitude and add texture on plane map
        {
            // Setting latitude away from 1000 together with the texture is what lets
            // generateFence.Update build the fence.
            GetComponent<generateFence>().latitude = latitude;
            GetComponent<Renderer>().material.mainTexture = req.texture;
        }
    }
}
