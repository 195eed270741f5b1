/*
 * Each frame, shows the friend once the preference under its name is 1.
 */
using UnityEngine;

public class UnlockSeaFriends : MonoBehaviour
 {
     public GameObject seaFriend;
 
     void Update()
     {
         if (PlayerPrefs.GetInt(seaFriend.name) == 1)
             seaFriend.SetActive(true);
     }
 }
