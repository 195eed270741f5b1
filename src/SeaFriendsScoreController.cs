using UnityEngine;

public static class SeaFriendsScoreController
{
    /// <summary>
    /// Writes 1 under the friend's name, the key UnlockSeaFriends reads.
    /// </summary>
    public static void seaFriendAcquired(string friend)
    {
        PlayerPrefs.SetInt(friend, 1);
    }
}
