/*
 * Runs a dishwashing level as a chain of iTween completion callbacks over eight plates. Start sets
 * up an interstitial, resets the counters, locks the tap and moves the soap bottle in, after which
 * it becomes draggable. dropsoap tilts the bottle, plays soap particles and grows the paste; the
 * bottle then leaves and PlateDg releases the first plate. moveitem spins a plate into place, and
 * stopplate frees the sponge. spanchback returns the sponge and unlocks the tap, and tap fades the
 * soap sprites before calling PlateDg again.
 */
using UnityEngine;
using System.Collections;

public class PlateSoapLevel : MonoBehaviour {
	/// <summary>
	/// Static, so shared by every instance; counts PlateDg calls, and Start sets it to 0.
	/// </summary>
	public static int counter;
	/// <summary>
	/// Number of the plate in play; PlateDg raises it on odd counts only.
	/// </summary>
	private int platedgcounter;
	// Use this for initialization
	void Start () {
		TsAdsManager.InitializeAdmobInterstitial();
		counter=0;
		platedgcounter=0;
		// The tap stays locked and its dr1 marker invisible until tapbtntrue runs after the sponge
		// returns.
		GameObject.Find("tap").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("dr1").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		bottlemove();
	}
	private void bottlemove(){
		iTween.MoveTo(GameObject.Find("bottle"),iTween.Hash("x",-3.243275f,"y",-1.953238f,"time",1,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","bottleDg","oncompletetarget",gameObject));
	}
	private void tapbtntrue(){
		GameObject.Find("tap").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("dr1").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
		// Gives the sponge and the paste higher sorting orders so they draw above sprites with
		// lower orders.
		GameObject.Find("spanch").GetComponent<tk2dSprite>().SortingOrder=28;
		GameObject.Find("paste").GetComponent<tk2dSprite>().SortingOrder=29;
	}
	private void tap(){
		GameObject.Find("tap").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("dr1").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		iTween.RotateTo(GameObject.Find("tap"),iTween.Hash("z",-90,"time",0.5f,"easetype",iTween.EaseType.easeInOutExpo,"oncomplete","","oncompletetarget",gameObject));
		GameObject.Find("waterpar").GetComponent<ParticleSystem>().Play();
		GameObject.Find("watersound").GetComponent<AudioSource>().Play();
		// The coroutine finishes the rinse: once the fade ends it rotates the tap back, and that
		// tween calls PlateDg.
		StartCoroutine(platefoamclear());
		
	}
	private IEnumerator platefoamclear(){
		// The child's name is read once; each step finds it again with GameObject.Find, which
		// returns the first active object with that name.
		string childname = GameObject.Find("plate"+platedgcounter).transform.GetChild(0).name;
		// Each step lowers alpha by 0.02 every 0.05 s, so from 1 it takes 50 steps, about 2.5 s.
		// The new Color also forces red, green and blue to 1. If platesoap's alpha is already 0,
		// no step runs and the child keeps its alpha.
		while(GameObject.Find("platesoap").GetComponent<tk2dSprite>().color.a>0){
			GameObject.Find("platesoap").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("platesoap").GetComponent<tk2dSprite>().color.a - 0.02f);
			GameObject.Find(childname).GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find(childname).GetComponent<tk2dSprite>().color.a - 0.02f);
			yield return new WaitForSeconds(0.05f);
		}
		GameObject.Find("watersound").GetComponent<AudioSource>().Stop();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
		GameObject.Find("waterpar").GetComponent<ParticleSystem>().Stop();
		iTween.RotateTo(GameObject.Find("tap"),iTween.Hash("z",0,"time",0.5f,"easetype",iTween.EaseType.easeInOutExpo,"oncomplete","PlateDg","oncompletetarget",gameObject));
		
	}
	public void PlateDg(){
		counter++;
		// Odd counts move to the next plate and even counts release the same plate again: counts 1
		// and 2 give plate1, 3 and 4 plate2, up to 16 for plate8; the 17th call ends the scene.
		if(counter<=16){
		if(counter%2!=0){
		platedgcounter++;
		}
		GameObject.Find("plate"+platedgcounter).AddComponent<Draggable>();
		GameObject.Find("plate"+platedgcounter).AddComponent<jellyeffect>();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
		}
		else{
			endscene();
		}
	}
	public void moveitem(string name){
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
		// The spin loops until stopplate stops the plate's tweens.
		iTween.RotateTo(GameObject.Find(name),iTween.Hash("z",-1080,"loopType",iTween.LoopType.loop,"speed",1000,"easeType",iTween.EaseType.easeInOutBack));
		// plate7 and plate8 stop at a larger x than the other plates.
		if(name=="plate7" || name=="plate8"){
		iTween.MoveTo(GameObject.Find(name),iTween.Hash("x",0.8019293f,"y",-1.996735f,"time",0.5f,"easetype",iTween.EaseType.easeInOutBack,"oncomplete","stopplate","oncompletetarget",gameObject));
		}
		else
		{
			iTween.MoveTo(GameObject.Find(name),iTween.Hash("x",0.2721701f,"y",-1.996735f,"time",0.5f,"easetype",iTween.EaseType.easeInOutBack,"oncomplete","stopplate","oncompletetarget",gameObject));
		}
	}
	private void stopplate(){
		// Stops the plate that platedgcounter names, not the name passed to moveitem, and resets
		// its rotation.
		iTween.Stop(GameObject.Find("plate"+platedgcounter));
		GameObject.Find("plate"+platedgcounter).transform.localRotation = Quaternion.Euler(0,0,0);
		GameObject.Find("spanch").AddComponent<Draggable>();
		// The jelly effect is added only once; later rounds resume the sponge's existing iTween
		// animations instead.
		if(!GameObject.Find("spanch").GetComponent<jellyeffect>()){
		GameObject.Find("spanch").AddComponent<jellyeffect>();
		}
		else{
			iTween.Resume(GameObject.Find("spanch"));
		}
	}
	private void bottleDg(){
		GameObject.Find("bottle").AddComponent<Draggable>();
		GameObject.Find("bottle").AddComponent<jellyeffect>();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	public void dropsoap(){
		iTween.RotateTo(GameObject.Find("bottle"),iTween.Hash("z",-90,"time",1,"easetype",iTween.EaseType.easeInOutQuad,"oncomplete","parplay","oncompletetarget",gameObject));
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	private void parplay(){
		GameObject.Find("soappar").GetComponent<ParticleSystem>().Play();
		// The paste grows to full size over 2 s after a 0.5 s delay while the soap particles play;
		// parstop then stops them and rights the bottle.
		iTween.ScaleTo(GameObject.Find("paste"),iTween.Hash("x",1,"y",1,"time",2,"delay",0.5f,"easetype",iTween.EaseType.easeInOutBack,"oncomplete","parstop","oncompletetarget",gameObject));
	}
	private void parstop(){
		GameObject.Find("soappar").GetComponent<ParticleSystem>().Stop();
		iTween.RotateTo(GameObject.Find("bottle"),iTween.Hash("z",0,"time",1,"easetype",iTween.EaseType.easeInOutQuad,"oncomplete","outbottle","oncompletetarget",gameObject));
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	private void outbottle(){
		// Moving the bottle off screen ends in PlateDg, whose first call releases plate1.
		iTween.MoveTo(GameObject.Find("bottle"),iTween.Hash("x",-6.08f,"y",-1.130731f,"time",1,"easetype",iTween.EaseType.easeInOutBack,"oncomplete","PlateDg","oncompletetarget",gameObject));
	}
	public void spanchback(){
		// Returning the sponge ends in tapbtntrue, which unlocks the tap for rinsing.
		iTween.MoveTo(GameObject.Find("spanch"),iTween.Hash("x",-2.135948f,"y",-2.225266f,"time",1,"easetype",iTween.EaseType.easeOutSine,"oncomplete","tapbtntrue","oncompletetarget",gameObject));
		GameObject.Find("bubblepar").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	public void endscene(){
		// Brings next in; on arrival nexteffect adds the arrow effect, and next loads Scene3.
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.21f,"y",0.78f,"time",1,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","nexteffect","oncompletetarget",gameObject));
		for (int i=1; i<=2; i++) {
			GameObject.Find("subpar"+i).GetComponent<ParticleSystem>().Play();
		}
		GameObject.Find ("task5").GetComponent<AudioSource>().Play ();
		GameObject.Find ("task4").GetComponent<AudioSource>().Play ();
	}
	private void nexteffect(){
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}
	private void next(){
		Application.LoadLevel("Scene3");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
