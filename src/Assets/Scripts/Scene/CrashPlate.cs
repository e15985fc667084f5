/*
 * Turns this object into a breakable plate. Start spawns two particle effects as hidden children.
 * The first collision from the "motor" or "moveObj" layer arms the plate, and Update, more than
 * 0.3 s later, plays a crash sound, hides the plate and plays both effects once.
 */
using UnityEngine;

public class CrashPlate : MonoBehaviour
{
    public Controler controler;
    public Motor myMotor;
    public bool isOk = false;
    public bool isTrigger = false;
    public float triggerStartTime;
    public ParticleSystem particle;
    public ParticleSystem particleYancheng;

    private void Start()
    {
        GameObject prefab = Resources.Load("Scene/Particle/muban") as GameObject;
        prefab = Instantiate(prefab) as GameObject;
        prefab.transform.parent = transform;
        prefab.transform.position = transform.position;
        particle = prefab.GetComponent<ParticleSystem>();
        particle.gameObject.active = false;

        prefab = Resources.Load("Scene/Particle/yanwu") as GameObject;
        prefab = Instantiate(prefab) as GameObject;
        prefab.transform.parent = transform;
        prefab.transform.position = transform.position;
        particleYancheng = prefab.GetComponent<ParticleSystem>();
        particleYancheng.gameObject.active = false;
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Once armed, later collisions are ignored, so triggerStartTime keeps the first hit.
        if (isTrigger)
            return;
        if (collision.gameObject.layer == LayerMask.NameToLayer("motor") || collision.gameObject.layer == LayerMask.NameToLayer("moveObj"))
        {
            isTrigger = true;
            triggerStartTime = Time.time;
        }
    }

    private void Update()
    {
        // isOk makes this fire only once. For example, a hit at 10.0 s fires on the first frame
        // after 10.3 s.
        if (isTrigger && Time.time - triggerStartTime > 0.3f && isOk == false)
        {
            controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_CRASH_PLATE);
            isOk = true;
            gameObject.active = false;
            particle.gameObject.active = true;
            particle.loop = false;
            particle.Play();

            particleYancheng.gameObject.active = true;
            particleYancheng.loop = false;
            particleYancheng.Play();
        }
    }
}
