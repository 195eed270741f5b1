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
        // Recounted every frame from all SchoolMove characters, so the text follows spawns and
        // captures without any events.
        vMax = getMaxFishNumber();
        vCurrent = getCurrentFishNumber();
        scoreTxt.text = vCurrent + "/" + vMax;
    }

    /// <summary>
    /// Counts schools of this row's fish type, whether or not they follow the player.
    /// </summary>
    public int getMaxFishNumber() {
        int tmp = 0;
        Character[] gc = CharacterManager.GetCharacters<SchoolMove>();
        foreach (SchoolMove tmpchar in gc) {
            if(tmpchar.type == type) {
                tmp++;
            }            
        }

        return tmp;
    }

    
    /// <summary>
    /// Counts only the schools of this type that are following the player.
    /// </summary>
    public int getCurrentFishNumber() {
        int tmp = 0;
        Character[] gc = CharacterManager.GetCharacters<SchoolMove>();
        foreach (SchoolMove tmpchar in gc) {
            if(tmpchar.type == type) {
                if (tmpchar.isFollowingPlayer()) {
                    tmp++;
                }                
            }            
        }

        return tmp;
    }
}
