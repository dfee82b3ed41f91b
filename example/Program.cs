/*
 * Builds a small scene in the static object list and runs one frame of Start calls. Main then
 * destroys each tagged target in turn. After each one it prints the quest manager's score and
 * quest, the player's health, and whether the target is gone.
 */
using UnityEngine;

public static class Program
{
    public static QuestManager Load()
    {
        // Clearing first lets Load be called again, as each test does, without earlier objects
        // staying findable by tag.
        Object.scene.Clear();
        StatusC player = new GameObject { tag = "Player" }.AddComponent<StatusC>();
        player.health = 50;
        player.maxHealth = 100;
        QuestManager qm = new GameObject().AddComponent<QuestManager>();
        // Quest 0 needs 100 points and one destroyed target; quest 1 needs 10 points and none.
        qm.scoreGoals = new[] { 100, 10 };
        qm.destroyGoals = new[] { 1, 0 };
        (qm.MainCam = new GameObject()).AddComponent<RFX4_CameraShake>();
        qm.DustStorm = new GameObject();
        PropsDestroyer prop = new GameObject().AddComponent<PropsDestroyer>();
        prop.gameObject.AddComponent<BoxCollider>();
        prop.Gain = 20;
        (prop.popUp = new GameObject()).AddComponent<DamagePopupC>();
        prop.wreckEffect = new GameObject();
        GameObject building = new GameObject { tag = "Building" };
        building.AddComponent<Rigidbody>().isKinematic = true;
        building.AddComponent<BoxCollider>();
        building.AddComponent<ShakeObject>();
        (building.AddComponent<VehicleHealth>().PointingTarget = new GameObject()).AddComponent<AudioSource>();
        GameObject vehicle = new GameObject { tag = "Vehicle" };
        vehicle.AddComponent<Rigidbody>().isKinematic = true;
        // Disabled, so the Frame at the end of Load skips its Start, which would remove the
        // vehicle from the scene at once.
        vehicle.AddComponent<DestroyObjectC>().enabled = false;
        vehicle.AddComponent<PatrollingAiC>();
        vehicle.AddComponent<VehicleHealth>();
        Object.Frame();
        return qm;
    }

    public static void Main()
    {
        QuestManager qm = Load();
        foreach (string tag in new[] { "Props", "Building", "Vehicle" })
        {
            GameObject target = GameObject.FindGameObjectWithTag(tag);
            VehicleHealth health = target.GetComponent<VehicleHealth>();
            // Uses the implicit bool, which is false for null or for a component whose GameObject
            // has left the scene.
            if (health)
            {
                health.Health = 0;
                health.CheckHealth();
                Object.Frame();
            }
            else
            {
                target.GetComponent<PropsDestroyer>().DestroyProp(true);
            }
            System.Console.WriteLine($"{tag}: score {qm.currentScore}, player health {GameObject.FindGameObjectWithTag("Player").GetComponent<StatusC>().health}, quest {qm.currentQuest}, gone {!target || !target.activeSelf}");
        }
    }
}
