/*
 * Turns on the bonus-complete icon when told the bonus is complete.
 */
using UnityEngine;

/* Script attaché au BonusButton */
public class bonusObjectiveScript : MonoBehaviour
{
    public GameObject bonusCompleteIcon;

    public void setBonusComplete()
    {
        bonusCompleteIcon.SetActive(true);
    }
}
