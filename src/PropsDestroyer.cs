/*
 * Makes a prop a one-time breakable that rewards the player. DestroyProp spawns an optional wreck
 * effect, adds 0 to 2 health when the player is below max, then starts DestroyNow. DestroyNow can
 * explode the object, award a random score and show a popup, then disables a BoxCollider. Start
 * must run first to cache the player and QuestManager.
 */
using System.Collections;
using System.Collections.Generic;
using Exploder.Utils;
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(Collider))]

public class PropsDestroyer : MonoBehaviour
{
    public bool destroyWithAttack;
    GameObject Player;
    public GameObject popUp;
    public int Gain;
    /// <summary>
    /// The score varies around Gain by this amount. With Gain 20 and the default 7, the award is 13
    /// to 26, because the upper bound is excluded.
    /// </summary>
    public int gainTolerance = 7;
    QuestManager QM;

    public GameObject wreckEffect;

    public bool isRekt;

    
    // Start is called before the first frame update
    void Start()
    {
        isRekt = false;
        Player = GameObject.FindGameObjectWithTag("Player");
        gameObject.tag = "Props";
        QM = QuestManager.ins;
    }

    public void DestroyProp(bool explode)
    {
        // isRekt makes destruction happen once, so later calls change nothing.
        if(isRekt)
        {
            return;
        }
        isRekt = true;
        if(wreckEffect != null)
        {
            Instantiate(wreckEffect, transform.position, Quaternion.identity);
        }

        StatusC PStatus = Player.GetComponent<StatusC>();

        if(PStatus.health < PStatus.maxHealth)
        {
            PStatus.health += Random.Range(0,3);
        }


        StartCoroutine(DestroyNow(explode));
    }

    IEnumerator DestroyNow(bool explode)
    {
        if (explode)
        {
            ExploderSingleton.ExploderInstance.ExplodeObject(this.gameObject);
        }
        
        if(popUp)
        {
            int freeScore = Gain + Random.Range(-gainTolerance,gainTolerance);

            QM.currentScore += freeScore;
            QM.CheckQuestProgress();
            Transform scorePopup = Instantiate(popUp.transform,this.transform.position, this.transform.rotation);
            scorePopup.GetComponent<DamagePopupC>().damage = "+" + freeScore.ToString();
            scorePopup.GetComponent<DamagePopupC>().fontStyle.normal.textColor = Color.yellow;
        }
        // Without a BoxCollider the coroutine ends here. With one, the collider stays active for
        // two more seconds.
        if(GetComponent<BoxCollider>())
        {
            yield return new WaitForSeconds(2f);
            GetComponent<BoxCollider>().enabled = false;
        }
    }



}
