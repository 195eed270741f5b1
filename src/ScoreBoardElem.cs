/*
 * Shows, for one fish type, how many schools follow the player out of how many exist. Both counts
 * are recalculated from CharacterManager's SchoolMove characters, and ScoreBoardManager sums them
 * across its children.
 */
using UnityEngine;
using UnityEngine.UI;


public class ScoreBoardElem : MonoBehaviour
{

    public Text scoreTxt ; 
    public Image icon;
    public Color imgColor;
    public FishType type;
    int vMax; // Number of max fish
    int vCurrent; // Number of current fish

    // Start is called before the first frame update
    void Start()
    {
        icon.color = imgColor;
    }

    // Update is called once per frame
    void Update()
    {
        // Both counts rescan all schools every frame, so the text tracks schools joining the
        // player.
        vMax = getMaxFishNumber();
        vCurrent = getCurrentFishNumber();
        scoreTxt.text = vCurrent + "/" + vMax;
    }

    public int getMaxFishNumber() {
        int count = 0;
        Character[] schools = CharacterManager.GetCharacters<SchoolMove>();
        foreach (SchoolMove school in schools) {
            if(school.type == type) {
                count++;
            }            
        }

        return count;
    }

    
    public int getCurrentFishNumber() {
        int count = 0;
        Character[] schools = CharacterManager.GetCharacters<SchoolMove>();
        foreach (SchoolMove school in schools) {
            if(school.type == type) {
                // Only schools of this type that are following the player count.
                if (school.isFollowingPlayer()) {
                    count++;
                }                
            }            
        }

        return count;
    }
}
