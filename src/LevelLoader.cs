using UnityEngine;

/// <summary>
/// Shows one of its child pages at a time; swipe turns them.
/// </summary>
public class LevelLoader : MonoBehaviour {
    int currentPage;

    public void doRight() {
        showPage(currentPage + 1);
    }

    public void doLeft() {
        showPage(currentPage - 1);
    }

    // Stops at the first and the last page.
    void showPage(int page) {
        if (page < 0 || page >= transform.childCount) {
            return;
        }
        transform.GetChild(currentPage).gameObject.SetActive(false);
        currentPage = page;
        transform.GetChild(currentPage).gameObject.SetActive(true);
    }
}
