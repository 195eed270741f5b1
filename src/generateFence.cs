/*
 * Turns the static map texture into fence posts. Update waits until the Renderer has a main
 * texture and GoogleMap has replaced the latitude sentinel. calculateFence then samples the
 * texture on a grid and puts posts on road-coloured and edge pixels under a DADFence container. It
 * sizes that container in metres, centres it on the origin, registers an INIT POS and destroys
 * this map object. Awake skips all of this when a DADFence already exists.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

public class generateFence : MonoBehaviour
{
    public GameObject fence, fenceContainer;

    /// <summary>
    /// 1000 lies outside every real latitude, so it marks that no position has arrived yet.
    /// </summary>
    [HideInInspector]
    public double latitude = 1000;

    //A set of resolution for rendering the enclosure
    public enum Eresolution { maxi = 1, high = 2, good = 4, low = 6, veryLow= 8};

    private bool loaded = false;

    string sceneName = string.Empty;

    /// <summary>
    /// Grid step in pixels: with good (4) on a 512 pixel map, x and y take 0, 4, and so on up to
    /// 512, which is 129 values each.
    /// </summary>
    public Eresolution resolution = Eresolution.good;

    private void Awake()
    {
        sceneName = SceneManager.GetActiveScene().name;

        if (GameObject.Find("DADFence"))
        {
            loaded = true;
            if (sceneName.Contains("SITP"))
            {
                GameObject.Find("initParkSize").GetComponent<getParkSize>().startCompute = true;
            }
        }
    }

    void Update()
    {
        if (!loaded && GetComponent<Renderer>().material.mainTexture && latitude != 1000)
        {
            loaded = true;

            calculateFence(latitude);

            Debug.Log("MAP FENCE");
        }
    }

    public void calculateFence(double latitude)
    {
        var rend = GetComponent<Renderer>();

        Texture2D text = rend.material.mainTexture as Texture2D;

        GameObject parent = Instantiate(fenceContainer, Vector3.zero, Quaternion.identity);
        parent.name = "DADFence";

        //Calculate the maximum terrain resolution units between two pixels exported with the map
        float mpp = 156543.03f * Mathf.Cos((float)latitude * Mathf.Deg2Rad) / Mathf.Pow(2, 15);
        //1 km^2 data is exploded with 512 pixel per side in the static map. Here the resolution between two pixels is calculated
        float widthInMeter = mpp * 512;


        // The mpp line above is the Web Mercator ground resolution at zoom 15, the zoom GoogleMap
        // requests. At latitude 0 it gives about 4.78 metres per pixel, so widthInMeter is about
        // 2446.
        for (int x = 0; x <= text.width; x += (int) resolution)
        {
            for (int y = 0; y <= text.height; y += (int) resolution)
            {
                Color tile = text.GetPixel(x, y);
               
        
               //Depending on the color
                if (isWhite(tile) || isYellow(tile) || isBlue(tile))
                {
                    GameObject cur = Instantiate(fence, new Vector3(x / 51.2f, 0, y / 51.2f), Quaternion.identity);
                    cur.transform.SetParent(parent.transform);
                    cur.name = "Road fence";
                }
                

                // Edge pixels always get a post, and an edge pixel that is also road-coloured gets
                // two.
                if (x == text.width || y == text.height || x == 0 || y == 0)
                {
                    GameObject cur = Instantiate(fence, new Vector3(x / 51.2f, 0, y / 51.2f), Quaternion.identity);
                    cur.transform.SetParent(parent.transform);
                    cur.name = "border fence";
                }
            }
        }

        
        // Posts sit at pixel / 51.2, so the map spans 10 local units. Scaling by widthInMeter / 10
        // stretches that span to the map width in metres, and the half-width shift puts the map
        // centre on the world origin.
        parent.transform.localScale = new Vector3((widthInMeter / 10), 10, widthInMeter / 10);
        parent.transform.position = new Vector3((-widthInMeter / 2), 0, (-widthInMeter / 2));

        createInitPos(parent);

        // Destroy takes effect at the end of the frame, so the SITP check below still runs.
        Destroy(gameObject);


        if (sceneName.Contains("SITP"))
        {
            GameObject.Find("initParkSize").GetComponent<getParkSize>().startCompute = true;
        }
    }

    void createInitPos(GameObject parent)
    {
        // The new object starts at the world origin and keeps that position when parented, which
        // after the shift above is the map centre. It is registered only if no initial position
        // was set before.
        GameObject c = new GameObject();
        c.name = "INIT POS";
        c.transform.SetParent(parent.transform);
        if (CharacterManager.getInitPos() == null)
        {
            CharacterManager.setInitPos(c);
        }
    }

    //This feature find a road if RGB value is near white
    bool isWhite(Color map)
    {
        // Channels are rounded to the 0 to 255 scale; (240, 240, 240) counts as road, while (240,
        // 240, 230) does not.
        if (Mathf.Round(map.r * 255) >= 235 && Mathf.Round(map.g * 255) >= 235 && Mathf.Round(map.b * 255) >= 235)
        {
            return true;
        }

        return false;
    }

    //IGN yellow road
    bool isYellow(Color map)
    {
        if (Mathf.Round(map.r * 255) >= 250 && Mathf.Round(map.r * 255) <= 255 && Mathf.Round(map.g * 255) >= 220 && Mathf.Round(map.g * 255) <= 230 && Mathf.Round(map.b * 255) >= 100 && Mathf.Round(map.b * 255) <= 110)
        {
            return true;
        }

        return false;
    }

    //IGN blue roads
    bool isBlue(Color map)
    {
        // (177, 207, 252) matches, while (181, 207, 252) does not.
        if (Mathf.Round(map.r * 255) >= 175 && Mathf.Round(map.r * 255) <= 180 && Mathf.Round(map.g * 255) >= 205 && Mathf.Round(map.g * 255) <= 210 && Mathf.Round(map.b * 255) >= 250 && Mathf.Round(map.b * 255) <= 255)
        {
            return true;
        }

        return false;
    }

}
