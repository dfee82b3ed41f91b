// Stand-ins for the store assets the scripts call.
using UnityEngine;

public class StatusC : MonoBehaviour
{
    public int health, maxHealth;
}

public class DamagePopupC : MonoBehaviour
{
    public string damage;
    public GUIStyle fontStyle = new();
}

public class DestroyObjectC : MonoBehaviour
{
    void Start() => Destroy(gameObject);
}

public class PatrollingAiC : MonoBehaviour;

public class ShakeObject : MonoBehaviour
{
    public int shakes;
    public void Shake() => shakes++;
}

public class RFX4_CameraShake : MonoBehaviour
{
    public int shakes;
    public void PlayShake() => shakes++;
}

namespace Exploder.Utils
{
    public class ExploderSingleton
    {
        public static ExploderSingleton ExploderInstance = new();
        public void ExplodeObject(GameObject obj) => obj.SetActive(false);
    }
}
