/*
 * Drives a level with two doors and a countdown of plates, ending with animated home, retry and
 * rate buttons. Start strips the colliders from those three buttons and disables them. It also
 * sets dgcounter so each DropRemainingPlate call releases one plate, from plate10 down to plate1,
 * and then reopens the doors. door counts every door press: the first two open the doors and the
 * second starts the plate countdown. The third and fourth close them, and the fourth brings in the
 * final buttons, whose tweens end in stopbtn.
 */
using UnityEngine;

public class DoorLevel : MonoBehaviour {
	/// <summary>
	/// Number of door presses so far, counted across both doors.
	/// </summary>
	private int counter;
	/// <summary>
	/// Starts at 11 so the first decrement gives plate10; ten plates are released, and the eleventh
	/// call, reaching 0, calls doorbtntrue.
	/// </summary>
	private int dgcounter;
	// Use this for initialization
	void Start () {
		// Without colliders and with their buttons disabled, these three cannot be pressed until
		// stopbtn adds both back.
		Destroy(GameObject.Find("home").GetComponent<BoxCollider>());
		Destroy(GameObject.Find("retry").GetComponent<BoxCollider>());
		Destroy(GameObject.Find("rateus").GetComponent<BoxCollider>());
		GameObject.Find("home").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("retry").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("rateus").GetComponent<tk2dButton>().enabled=false;
		dgcounter=11;
	}
	private void doorbtntrue(){
		// Re-enables both door buttons and makes their d markers fully opaque again, undoing the
		// hiding done in door.
		for(int i=1;i<=2;i++){
		GameObject.Find("door"+i).GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("d"+i).GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		}
		// Integer Random.Range excludes its upper bound, so this plays one of random1 to random14.
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	// A button sends its message with no argument, so each door button calls its own method.
	private void door1(){
		door(1);
	}
	private void door2(){
		door(2);
	}
	private void door(int num){
		// The pressed door is locked and its marker hidden at once, so another press of it is not
		// counted until doorbtntrue runs.
		GameObject.Find("door"+num).GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("d"+num).GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		counter++;
		// Presses 1 and 2 show the open sprite; 3 and up set the door's closed sprite back.
		// Example: opening door2 then door1 gives counts 1 and 2, so door1's press starts the
		// plates.
		if(counter<=2){
		GameObject.Find("door"+num).GetComponent<tk2dSprite>().SetSprite(GameObject.Find("door"+num).GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("open"+num));
		}
		if(counter>=3){
		GameObject.Find("door"+num).GetComponent<tk2dSprite>().SetSprite(GameObject.Find("door"+num).GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("door"+num));
		}
		if(counter==2){
			DropRemainingPlate();
		}
		if(counter==4){
			finalbuttonsmove();
		}
	}
	public void DropRemainingPlate(){
		
			// Each call lowers dgcounter first and then releases that plate; at 0 or below it
			// reopens the doors instead.
			dgcounter--;
			if(dgcounter>=1){
			GameObject.Find("plate"+dgcounter).AddComponent<Draggable>();
			GameObject.Find("plate"+dgcounter).AddComponent<jellyeffect>();
			GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
			}
			else
			{
				doorbtntrue();
			}
		
	}
	private void finalbuttonsmove(){
		// home and retry follow the named iTween paths for 2.5 s while scaling to 1 and spinning
		// in a loop; only home's path completion calls stopbtn, which halts both.
		iTween.MoveTo(GameObject.Find("home"),iTween.Hash("path",iTweenPath.GetPath("path1"),"time",2.5f,"easetype",iTween.EaseType.easeInOutBack,"oncomplete","stopbtn","oncompletetarget",gameObject));
		iTween.ScaleTo(GameObject.Find("home"),iTween.Hash("x",1,"y",1,"time",2.6f,"easetype",iTween.EaseType.easeInOutBack));
		iTween.RotateTo(GameObject.Find("home"),iTween.Hash("z",1080,"speed" ,1000,"easetype",iTween.EaseType.easeInOutBack,"looptype",iTween.LoopType.loop));
		iTween.MoveTo(GameObject.Find("retry"),iTween.Hash("path",iTweenPath.GetPath("path2"),"time",2.5f,"easetype",iTween.EaseType.easeInOutBack,"oncomplete","","oncompletetarget",gameObject));
		iTween.ScaleTo(GameObject.Find("retry"),iTween.Hash("x",1,"y",1,"time",2.6f,"easetype",iTween.EaseType.easeInOutBack));
		iTween.RotateTo(GameObject.Find("retry"),iTween.Hash("z",-1080,"speed" ,1000,"easetype",iTween.EaseType.easeInOutBack,"looptype",iTween.LoopType.loop));
		// rateus moves in over 1 s, then rateusagain drops it further with an elastic ease and
		// lowers bucketfront.
		iTween.MoveTo(GameObject.Find("rateus"),iTween.Hash("x",-0.3015615f,"y",-0.36f,"time",1,"easetype",iTween.EaseType.easeInOutBack,"oncomplete","rateusagain","oncompletetarget",gameObject));
		iTween.ScaleTo(GameObject.Find("rateus"),iTween.Hash("x",1,"y",1,"time",2,"easetype",iTween.EaseType.easeInOutBack));
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();

	}
	private void stopbtn(){
		// Stopping the looping rotations leaves the buttons at whatever angle they reached, so
		// each is reset to zero.
		iTween.Stop(GameObject.Find("home"));
		GameObject.Find("home").transform.localRotation = Quaternion.Euler(0,0,0);
		iTween.Stop(GameObject.Find("retry"));
		GameObject.Find("retry").transform.localRotation = Quaternion.Euler(0,0,0);
		GameObject.Find("home").AddComponent<LeftArrowEffect>();
		GameObject.Find("retry").AddComponent<rightarrow>();
		GameObject.Find("rateus").AddComponent<DownArrowEffect>();
		GameObject.Find("home").AddComponent<ScaleBtnEffect>();
		GameObject.Find("retry").AddComponent<ScaleBtnEffect>();
		GameObject.Find("rateus").AddComponent<ScaleBtnEffect>();
		GameObject.Find("home").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("retry").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("rateus").GetComponent<tk2dButton>().enabled=true;
		// Re-adds the colliders removed in Start so the three buttons respond to presses again.
		GameObject.Find("home").AddComponent<BoxCollider>();
		GameObject.Find("retry").AddComponent<BoxCollider>();
		GameObject.Find("rateus").AddComponent<BoxCollider>();
		for (int i=1; i<=2; i++) {
			GameObject.Find("subpar"+i).GetComponent<ParticleSystem>().Play();
		}
		GameObject.Find ("task5").GetComponent<AudioSource>().Play ();
		GameObject.Find ("task4").GetComponent<AudioSource>().Play ();
                // Requests an ad through TsAdsManager once the buttons are in place.
                TsAdsManager.ShowChartboost();
	}
	private void rateusagain(){
		iTween.MoveTo(GameObject.Find("rateus"),iTween.Hash("x",-0.3015615f,"y",-2.640785f,"time",1,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","rateusstop","oncompletetarget",gameObject));
		iTween.MoveTo(GameObject.Find("bucketfront"),iTween.Hash("y",-4.83f,"time",1,"easetype",iTween.EaseType.easeInOutBack));
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Button handlers named after the buttons: home loads Scene1, retry loads Scene5 and rateus
	/// calls TsAdsManager.RateUs.
	/// </summary>
	private void home(){
		Application.LoadLevel("Scene1");
	}
	private void retry(){
		Application.LoadLevel("Scene5");
	}
	private void rateus(){
		TsAdsManager.RateUs();
	}
	public void endscene(){
		// Brings the next button in with an elastic ease, and nexteffect gives it an arrow effect
		// on arrival; the particle and sound cues play at once.
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",8.91f,"y",-1.14f,"time",1,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","nexteffect","oncompletetarget",gameObject));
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
	}
	// Update is called once per frame
	void Update () {
	
	}
}
