/*
 * Shows one result star as a chain step. start activates the star and its light, plays particles
 * and the appear animations, and picks a spin speed. Update reports finished once the star
 * animation stops. The light spins every frame while active, at 16 to 24 degrees per second.
 */
using UnityEngine;

public class StarAdd : ChildNode {
    public GameObject star;
    public GameObject starLight;

    public float random;

    public ParticleSystem starParticle;

    public override void start() {
        isStart = true;
        starLight.active = true;
        star.active = true;
        starParticle.gameObject.active = true;
        // The particles are moved to the light's position before playing, so the burst appears on
        // the star.
        starParticle.transform.position = starLight.transform.position;
        starParticle.Play();
        star.animation.Play("starAppear");
        starLight.animation.Play("starLightAppear");
        random = Random.Range(16f, 24f);
    }

    public override bool checkIsEnd() {
        return isEnd;
    }

    public void display() {
        starLight.active = true;
        star.active = true;
        random = Random.Range(16f, 24f);
    }

    public void reset() {
        // The particles are hidden only for a star that finished its appearance; the star and
        // light objects stay active.
        if (isEnd) {
            starParticle.gameObject.active = false;
        }
        isEnd = false;
        isStart = false;
    }

    void Update() {
        if (isStart) {
            if(!star.animation.isPlaying){
                isEnd = true;
                isStart = false;
            }
        }
        // Multiplying by deltaTime makes the spin a rate per second, so it stops while timeScale
        // is 0.
        starLight.transform.Rotate(new Vector3(0, random * Time.deltaTime, 0));
    }
}
