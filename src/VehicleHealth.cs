/*
 * Tracks hit points for a building or vehicle and, once Health reaches zero, runs a one-time
 * destruction sequence chosen by the object's tag. Start finds the QuestManager, sets full health
 * and takes an AudioSource from PointingTarget if it has one. CheckHealth must be called after
 * Health is lowered, since nothing else here reacts to the change. Each destruction adds score and
 * calls CheckQuestProgress on that QuestManager.
 */
using UnityEngine;

public class VehicleHealth : MonoBehaviour
{
    public int Health;
    public GameObject PointingTarget;
    /// <summary>
    /// Latches after the first destruction, so repeated CheckHealth calls while Health stays at or
    /// below zero do nothing more.
    /// </summary>
    private bool isRekt;
    QuestManager QM;
    private AudioSource source;
    int maxHealth = 100;

    public VehicleHealth()
    {

    }

    void Start()
    {
        QM = FindObjectOfType(typeof(QuestManager)) as QuestManager;
        Health = maxHealth;
        if (PointingTarget && PointingTarget.GetComponent<AudioSource>())
        {
            source = PointingTarget.GetComponent<AudioSource>();
        }

    }

    public void CheckHealth()
    {
        // Zero and any negative value, such as overkill damage leaving -20, both count as
        // destroyed.
        if (Health <= 0)
        {
            if (!isRekt)
            {
                isRekt = true;
                if (tag == "Building")
                {
                    
                    GetComponent<Rigidbody>().useGravity = true;
                    GetComponent<Rigidbody>().isKinematic = false;
                    // The dust effect comes from the static QuestManager.ins, not from QM, and is
                    // removed after 5 seconds.
                    if(QuestManager.ins.DustStorm)
                    {
                        GameObject g =   Instantiate(QuestManager.ins.DustStorm, transform.position, Quaternion.identity);
                        g.SetActive(true);
                        Destroy(g, 5f);
                    }

                    if (GetComponent<BoxCollider>())
                    {
                        GetComponent<BoxCollider>().enabled = false;
                    }
                    if (GetComponent<ShakeObject>())
                    {
                        GetComponent<ShakeObject>().Shake();
                    }
                    if (source)
                    {
                        source.Play();
                    }
                    if (PointingTarget != null)
                    {
                        // PointingTarget goes after 5 seconds and the building after 7;
                        // objectDestroyed is only counted when a PointingTarget exists.
                        Destroy(PointingTarget, 5);
                        QM.objectDestroyed++;
                    }
                    
                    // A building is worth 150 points and a vehicle 50.
                    QM.currentScore += 150;
                    QM.CheckQuestProgress();
                    Destroy(gameObject, 7);
                }
                if (tag == "Vehicle")
                {
                    if (GetComponent<DestroyObjectC>())
                    {
                        GetComponent<DestroyObjectC>().enabled = true;
                    }
                    if (GetComponent<PatrollingAiC>())
                    {
                        GetComponent<PatrollingAiC>().enabled = false;
                    }
                    if (GetComponent<Rigidbody>().isKinematic)
                    {
                        GetComponent<Rigidbody>().useGravity = true;
                        GetComponent<Rigidbody>().isKinematic = false;
                    }
                    QM.MainCam.GetComponent<RFX4_CameraShake>().PlayShake();
                    QM.currentScore += 50;
                    // A vehicle only counts toward objectDestroyed while quest 6 is active.
                    if (QM.currentQuest == 6 && PointingTarget)
                    {
                        QM.objectDestroyed++;
                        Destroy(PointingTarget, 5);
                    }
                    QM.CheckQuestProgress();
                }
            }

        }
    }

}
