/*
 * Holds the quest index, score and destroyed-target count, and advances at most one quest per
 * check once both goals of the current quest are met.
 */
using UnityEngine;

public class QuestManager : MonoBehaviour
{
    public static QuestManager ins;
    public int currentQuest, currentScore, objectDestroyed;
    public GameObject DustStorm, MainCam;
    // Each quest's goals, set per scene.
    public int[] scoreGoals, destroyGoals;

    void Awake()
    {
        ins = this;
    }

    public void CheckQuestProgress()
    {
        // An index past the goal arrays never advances.
        if (currentQuest < scoreGoals.Length && currentScore >= scoreGoals[currentQuest] && objectDestroyed >= destroyGoals[currentQuest])
        {
            currentQuest++;
            objectDestroyed = 0;
        }
    }
}
