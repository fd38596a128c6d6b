/*
 * Destroys its GameObject fTime plus a random 3 to 16 seconds after each enable.
 */
using UnityEngine;
public class DelayDestroy : MonoBehaviour {
    public float fTime = 0;
  
    void Start()
    {
     
    }
 

    void OnEnable()
    {
        // With integer arguments, Random.Range excludes the maximum, so the extra delay is a whole
        // number from 3 to 16.
        float delayEF = UnityEngine.Random.Range(3, 17);
        Destroy(gameObject , fTime + delayEF);
    }
}
