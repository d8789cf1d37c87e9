/*
 * Counts a pill when a "ballz" object whose parent BonusUp still allows collision enters this
 * trigger. It raises the pitch with the gauge size, plays the bonus sound, spawns particles that
 * follow the pill until it is destroyed, and sets GameManager.canAddBonus.
 */
using UnityEngine;
using System.Collections;

public class bonusColiider : MonoBehaviour {
	public AudioClip bonusSFX;
	public GameObject Particles;
	private AudioSource source;
	public Transform targetParticles;
	private Particle particlesStop;
	// Use this for initialization
	void Start() {
		source = GetComponent<AudioSource>();
	}

	void Update() {

	}

	void OnTriggerEnter(Collider collision) {
		if (collision.tag == "ballz" && collision.GetComponentInParent<BonusUp>().canCollide)
		{
			GameManager.numberOfPills++;
			GameManager.numberOfPillsInThisGame++;

			// The pitch is clamped to 0.5–2 below; for example, a jaugeSize of 200 gives 1 + 1 =
			// 2.
			source.pitch = 1 + Multiplicateur.jaugeSize / 100 / 2;
			if(source.pitch >= 2){
				source.pitch = 2;
			}
			if(source.pitch <= 0.5f){
				source.pitch = 0.5f;
			}
			
				
			// This is cleared before the effects run, so a later trigger entry by the same pill is
			// not counted again.
			collision.GetComponentInParent<BonusUp>().canCollide = false;
			source.PlayOneShot(bonusSFX, 1);
			GameObject particles = Instantiate(Particles, collision.transform.position, Quaternion.identity) as GameObject;
			collision.GetComponentInParent<BonusUp>().goScaleBonusCorrouts();
			GameManager.canAddBonus = true;
			StartCoroutine(scaleParticlesPosition(particles, collision.gameObject));
		}
	}

	/// <summary>
	/// Each frame the particles copy the pill's position until Unity reports it destroyed. Emission
	/// then stops, and the object is kept 0.6 s so live particles can finish.
	/// </summary>
	IEnumerator scaleParticlesPosition(GameObject particles, GameObject pillules)
	{
		particles.transform.SetParent(this.gameObject.transform);
		while (pillules != null)
		{
			particles.transform.position = pillules.transform.position;
			yield return 0;
		}
		particles.GetComponent<ParticleSystem>().Stop();
		yield return new WaitForSeconds(0.6f);
		Destroy(particles);
	}
}
