/*
 * On collision, hides the mesh, stops the trail particles, plays the splash and destroys this
 * object two seconds later.
 */
using UnityEngine;

public class FxSplash : MonoBehaviour {
    Rigidbody rb;

    public ParticleSystem Ps_Splash;
    public ParticleSystem Ps_Trail;
    MeshRenderer mh;
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        mh = GetComponent<MeshRenderer>();
    }

    void OnCollisionEnter(Collision collision)
    {
        mh.enabled = false;
        Ps_Trail.Stop();
        Ps_Splash.Play();
        // The two-second delay lets the splash play before the object is removed.
        Invoke("DestroyFx", 2);
    }

    void DestroyFx()
    {
        Destroy(gameObject);
    }
    
}
