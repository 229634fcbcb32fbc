/*
 * Runs a level of eight plates in turn. Start resets the counter and releases plate1. Each
 * DropNextPlate call moves the counter on and makes that plate draggable with a jelly effect. Once
 * the counter passes 8, it ends the scene and stops the water particles. clothmove slides the
 * cloth in, and when that tween ends, DropPieceAfterCloth releases the pl piece with the current
 * counter.
 */
using UnityEngine;

public class ClothLevel : MonoBehaviour {
	/// <summary>
	/// Static, so it is shared by every instance and kept across scene loads; Start sets it back to
	/// 0.
	/// </summary>
	public static int counter;
	// Use this for initialization
	void Start () {
		counter=0;
		DropNextPlate ();
	}
	public void DropNextPlate(){
		counter++;
		// Example: the call from Start leaves it at 1 for plate1; the ninth call makes it 9 and
		// ends the scene instead.
		if(counter<=8){
		GameObject.Find("plate"+counter).AddComponent<Draggable>();
		GameObject.Find("plate"+counter).AddComponent<jellyeffect>();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
		}
		else{
			endscene();
			GameObject.Find("waterdroppar").GetComponent<ParticleSystem>().Stop();
		}
	}
	public void DropPieceAfterCloth(){
		GameObject.Find("pl"+counter).AddComponent<Draggable>();
		GameObject.Find("pl"+counter).AddComponent<jellyeffect>();
		GameObject.Find("nothing").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	public void clothmove(){
		iTween.MoveTo(GameObject.Find("cloth"),iTween.Hash("x",4.02002f,"y",-2.191978f, "time",1,"easetype",iTween.EaseType.easeOutSine,"oncomplete","DropPieceAfterCloth","oncompletetarget",gameObject));
		GameObject.Find("cloth").GetComponent<tk2dSprite>().SortingOrder=46;
	}
	public void clothDg(){
		GameObject.Find("cloth").AddComponent<Draggable>();
		// The jelly effect is added only once; on later calls the cloth's existing iTween
		// animations are resumed instead.
		if(!GameObject.Find("cloth").GetComponent<jellyeffect>()){
		GameObject.Find("cloth").AddComponent<jellyeffect>();
		}
		else{
			iTween.Resume(GameObject.Find("cloth"));
		}
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	public void endscene(){
		iTween.MoveTo(GameObject.Find("cloth"),iTween.Hash("x",6.38f,"time",1,"easetype",iTween.EaseType.easeInOutBack));
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.21f,"y",0.78f,"time",1,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","nexteffect","oncompletetarget",gameObject));
		for (int i=1; i<=2; i++) {
			GameObject.Find("subpar"+i).GetComponent<ParticleSystem>().Play();
		}
		GameObject.Find ("task5").GetComponent<AudioSource>().Play ();
		GameObject.Find ("task4").GetComponent<AudioSource>().Play ();
                TsAdsManager.ShowUnityAd();
	}
	private void nexteffect(){
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}
	private void next(){
		Application.LoadLevel("Scene4");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
