/*
 * On start a random sound plays; calling endscene bounces next into place with particles and
 * sounds, and iTween's completion callback then attaches LeftArrowEffect to it.
 */
using UnityEngine;

public class FinalSceneOutro : MonoBehaviour {
	MoveTo moveobj = new MoveTo ();
	void Start () {
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	public void endscene () {
		// iTween calls nexteffect on this object by name once the one-second move finishes.
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",8.91f,"y",-1.14f,"time",1f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","nexteffect","oncompletetarget",gameObject));
		for (int i=1;i<=2;i++) {
			GameObject.Find("subpar"+i).GetComponent<ParticleSystem>().Play();
		}
		GameObject.Find("task5").GetComponent<AudioSource>().Play();
		GameObject.Find("task4").GetComponent<AudioSource>().Play();
		
	}
	void nexteffect () {
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}
	void next () {
		
	}
	void Update () {
		
	}
}
