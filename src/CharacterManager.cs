/*
 * Keeps one shared list of Character components, which each Character adds itself to on Awake and
 * drops on OnDestroy. It answers queries over that list: all characters of one type, the first
 * active player, or the nearest player, shark or school fish that is not following to a transform.
 * Every nearest-object query, including the tag lookup, goes through closest. A separate slot
 * holds an initial-position object that callers set and read back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Static registry of the characters in the scene. Each lookup gives null when there is none.
/// </summary>
public static class CharacterManager
{
    static List<Character> characters = new List<Character>();
    static GameObject initPos;

    public static void addCharacter(Character character) {
        characters.Add(character);
    }

    public static void removeCharacter(Character character) {
        characters.Remove(character);
    }

    public static Character[] GetCharacters<T>() where T : Character {
        // Returns Character[], not T[], so callers cast each element themselves.
        return characters.Where(c => c && c is T).ToArray();
    }

    public static GameObject GetPlayer() {
        Character player = characters.FirstOrDefault(c => c && c is Player && c.gameObject.activeInHierarchy);
        return player ? player.gameObject : null;
    }

    public static GameObject GetClosestPlayer(Transform from) {
        return closest(characters.Where(c => c is Player).Select(c => c.gameObject), from);
    }

    public static GameObject getClosestShark(Transform from) {
        return closest(characters.Where(c => c is Shark).Select(c => c.gameObject), from);
    }

    /// <summary>
    /// Fish that follow the player are left out, or captureFish would catch the kept fish again
    /// every frame.
    /// </summary>
    public static GameObject GetClosestSchoolFish(Transform from) {
        return closest(characters.Where(c => c is SchoolFishChild && !((SchoolFishChild) c).isFollowing).Select(c => c.gameObject), from);
    }

    public static GameObject GetClosestByTag(string tag, Transform from) {
        return closest(GameObject.FindGameObjectsWithTag(tag).Where(o => o != from.gameObject), from);
    }

    /// <summary>
    /// A linear scan that keeps only a strictly smaller distance, so on a tie the first candidate
    /// in list order wins. Destroyed or inactive candidates are skipped, which is why the queries
    /// above need no null check of their own.
    /// </summary>
    static GameObject closest(IEnumerable<GameObject> candidates, Transform from) {
        GameObject best = null;
        float bestDistance = Mathf.Infinity;
        foreach (GameObject candidate in candidates) {
            if (!candidate || !candidate.activeInHierarchy) {
                continue;
            }
            float distance = Vector3.Distance(candidate.transform.position, from.position);
            if (distance < bestDistance) {
                bestDistance = distance;
                best = candidate;
            }
        }
        return best;
    }

    public static GameObject getInitPos() {
        return initPos;
    }

    public static void setInitPos(GameObject pos) {
        initPos = pos;
    }
}
