/*
 * Runs a scene as chained stages: when itemscounter hits 16, Update sends the bin away and enables
 * the chair; chair slides the grid in, and iTween callbacks grow c1, c2 and c3 in turn. Reset
 * callbacks for the c objects add to endcounter; at 3 Update moves the grid off, which triggers
 * endscene. Each counter is raised past its trigger so its stage fires once.
 */
using UnityEngine;
public class SceneController : MonoBehaviour {

	/// <summary>
	/// Reset to 0 in Start; in this class only Update changes it, raising it from 16 to 17.
	/// </summary>
	public static int itemscounter;
	/// <summary>
	/// c1counter and c3counter count returns of c1 and c3; endcounter counts c objects locked in
	/// place.
	/// </summary>
	int c1counter, c3counter, endcounter;
	void Start () {
		endcounter = 0;
		// dust1 stays unclickable until allgriditemsDg enables its collider.
		GameObject.Find("dust1").GetComponent<BoxCollider>().enabled = false;
		c1counter = 0;
		c3counter = 0;
		itemscounter = 0;
		// The chair button and its arrow ar1 stay disabled and transparent until chairbtntrue runs
		// after the bin leaves.
		GameObject.Find("chair1").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("ar1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0);
		// d5 loops a two-second linear local move for the whole scene.
		iTween.MoveTo(GameObject.Find("d5"),iTween.Hash("x",3.223875f,"y",-2.392559f,"time",2f,"islocal",true,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		for (int i=1; i<=5; i++) {
			GameObject.Find ("d" + i).GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0);
		}
		itemsDg ();
	}
	void itemsDg () {
		for (int i=1; i<=8; i++) {
			GameObject.Find ("uten" + i).AddComponent<Draggable> ();
			GameObject.Find ("uten" + i).AddComponent<jellyeffect> ();
			GameObject.Find ("item" + i).AddComponent<Draggable> ();
			GameObject.Find ("item" + i).AddComponent<jellyeffect> ();
		}
	}
	void chairbtntrue () {
		GameObject.Find("chair1").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("ar1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1);
		// Runs when the bin's exit tween in Update completes.
		GameObject.Find ("random"+Random.Range (1, 15)).GetComponent<AudioSource> ().Play ();
	}
	/// <summary>
	/// Swaps chair1 for charstraight1, then slides the grid in; its completion starts the
	/// griditems, seconditem, thirditem chain.
	/// </summary>
	void chair () {
		GameObject.Find ("chair1").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("ar1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0);
		GameObject.Find ("chair1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0);
		GameObject.Find ("charstraight1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1);
		iTween.MoveTo(GameObject.Find("grid"),iTween.Hash("x",3.920557f,"time",1f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","griditems","oncompletetarget",gameObject));
	}
	/// <summary>
	/// Each step springs one c object to scale 1 over 0.5 s and names the next step as oncomplete,
	/// so c1, c2 and c3 grow strictly in turn.
	/// </summary>
	void griditems () {
		iTween.ScaleTo (GameObject.Find ("c1"), iTween.Hash (
			"x", 1f,"y",1f,
			"time", 0.5f,
			"easetype", iTween.EaseType.spring,
			"oncomplete", "seconditem",
			"oncompletetarget", gameObject
		));
		GameObject.Find ("scalesound").GetComponent<AudioSource> ().Play ();
	}
	void seconditem () {
		iTween.ScaleTo (GameObject.Find ("c2"), iTween.Hash (
			"x", 1f,"y",1f,
			"time", 0.5f,
			"easetype", iTween.EaseType.spring,
			"oncomplete", "thirditem",
			"oncompletetarget", gameObject
		));
		GameObject.Find ("scalesound").GetComponent<AudioSource> ().Play ();
	}
	void thirditem () {
		iTween.ScaleTo (GameObject.Find ("c3"), iTween.Hash (
			"x", 1f,"y",1f,
			"time", 0.5f,
			"easetype", iTween.EaseType.spring,
			"oncomplete", "allgriditemsDg",
			"oncompletetarget", gameObject
		));
		GameObject.Find ("scalesound").GetComponent<AudioSource> ().Play ();
	}
	void allgriditemsDg () {
		// The c objects become draggable only after all three have grown, with trigger colliders
		// sized per object.
		for (int i=1; i<=3; i++) {
			GameObject.Find ("c" + i).AddComponent<Draggable> ();
			GameObject.Find ("c" + i).GetComponent<BoxCollider> ().isTrigger = true;
		}
		GameObject.Find ("c1").GetComponent<BoxCollider> ().size = new Vector3 (0.79f, 0.96f, 2);
		GameObject.Find ("c2").GetComponent<BoxCollider> ().size = new Vector3 (1.99f, 2.74f, 2);
		GameObject.Find ("c3").GetComponent<BoxCollider> ().size = new Vector3 (0.73f, 2.36f, 2);
		GameObject.Find ("c1").AddComponent<jellyeffect> ();
		GameObject.Find ("c2").AddComponent<arrowneweffect> ();
		GameObject.Find ("c3").AddComponent<jellyeffect> ();
		GameObject.Find ("random"+Random.Range (1, 15)).GetComponent<AudioSource> ().Play ();
		GameObject.Find ("dust1").GetComponent<BoxCollider>().enabled = true;
	}
	/// <summary>
	/// Tweens c1 to its local home over 1 s; resetc1 then decides its fate.
	/// </summary>
	public void backc1 () {
		iTween.MoveTo (GameObject.Find ("c1"), iTween.Hash (
			"x",0.11f, "y", 1.718876f, "time",1f,
			"islocal",true,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "resetc1",
			"oncompletetarget", gameObject
		));
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	public void backc2 () {
		iTween.MoveTo (GameObject.Find ("c2"), iTween.Hash (
			"x",-0.0814352f, "y", -1.870435f, 
			"time",1f,
			"islocal",true,
			"easetype", iTween.EaseType.spring,
			"oncomplete", "resetc2",
			"oncompletetarget", gameObject
		));
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	public void backc3 () {
		iTween.MoveTo (GameObject.Find ("c3"), iTween.Hash (
			"x",0.2787089f,"y", 0.9950559f, 
			"time",1f,
			"islocal",true,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "resetc3",
			"oncompletetarget", gameObject
		));
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	void resetc1 () {
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
		GameObject.Find ("c1").GetComponent<tk2dSprite>().SortingOrder = 42;
		c1counter++;
		// First return: c1 gets a new Draggable, its collider back and its tween resumed. Second
		// return: the tween stops, it fades to half alpha at scale 1 and adds 1 to endcounter.
		if (c1counter == 1) {
			GameObject.Find ("c1").AddComponent<Draggable>();
			iTween.Resume (GameObject.Find ("c1"));
			GameObject.Find ("c1").GetComponent<BoxCollider> ().enabled = true;
		} else {
			iTween.Stop (GameObject.Find ("c1"));
			GameObject.Find ("c1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0.5f);
			GameObject.Find ("c1").transform.localScale = new Vector2 (1, 1);
			endcounter++;
		}
	}
	void resetc2 () {
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
		GameObject.Find ("c2").GetComponent<tk2dSprite>().SortingOrder = 42;
		// c2 locks on its first return, while c1 and c3 lock on their second; the three locks give
		// the 3 that Update waits for.
		iTween.Stop (GameObject.Find ("c2"));
		GameObject.Find ("c2").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0.5f);
		GameObject.Find ("c2").transform.localScale = new Vector2 (1, 1);
		endcounter++;
	}
	void resetc3 () {
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
		GameObject.Find ("c3").GetComponent<tk2dSprite>().SortingOrder = 42;
		c3counter++;
		if (c3counter == 1) {
			GameObject.Find ("c3").AddComponent<Draggable>();
			GameObject.Find ("c3").GetComponent<BoxCollider> ().enabled = true;
			iTween.Resume (GameObject.Find ("c3"));
		} else {
			iTween.Stop (GameObject.Find ("c3"));
			GameObject.Find ("c3").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0.5f);
			GameObject.Find ("c3").transform.localScale = new Vector2 (1, 1);
			endcounter++;
		}
	}
	public void showad () {
		TsAdsManager.ShowAdmobInterstitial();
	}
	/// <summary>
	/// Bounces next to (3.48, -0.36), plays particles and sounds, then shows an interstitial ad
	/// through showad.
	/// </summary>
	public void endscene () {
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.48f,"y",-0.36f,"time",1f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","nexteffect","oncompletetarget",gameObject));
		for (int i=1;i<=2;i++) {
			GameObject.Find("subpar"+i).GetComponent<ParticleSystem>().Play();
		}
		GameObject.Find("task5").GetComponent<AudioSource>().Play();
		GameObject.Find("task4").GetComponent<AudioSource>().Play();
		showad ();
	}
	void nexteffect () {
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}

	void next () {
		Application.LoadLevel("Scene2");
	}
	void Update () {
		// Parenting item1 to item8 to bin makes them move away with it.
		if (itemscounter == 16) {
			for (int i=1; i<=8; i++) {
				GameObject.Find ("item" + i).transform.parent = GameObject.Find ("bin").transform;
			}
			iTween.MoveTo(GameObject.Find("bin"),iTween.Hash("x",5.91f,"time",1f,"delay",0.6f,"easetype",iTween.EaseType.easeInBack,"oncomplete","chairbtntrue","oncompletetarget",gameObject));
			GameObject.Find ("random"+Random.Range (1, 15)).GetComponent<AudioSource> ().Play ();
			// Moving past 16 stops this block from repeating on the next frame.
			itemscounter += 1;
		}

		// Raising endcounter to 4 makes this fire once; the grid's exit tween then calls endscene.
		if (endcounter == 3) {
			GameObject.Find("random"+Random.Range (1, 15)).GetComponent<AudioSource> ().Play ();
			GameObject.Find ("ShineP").GetComponent<ParticleSystem>().Play();
			iTween.MoveTo(GameObject.Find("grid"),iTween.Hash("x",5.84f,"time",1f,"easetype",iTween.EaseType.easeInBack,"oncomplete","endscene","oncompletetarget",gameObject));
			endcounter++;
		}
	}
}
