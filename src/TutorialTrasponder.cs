/*
 * Shows localized tutorial hints while driving. Start picks each text by the PlayerPrefs "Lingua"
 * value. OnGUI draws the hint boxes from static flags: IntefacciaTouch.imAccelerating,
 * CarScript2.fuoriPista, and the flags that firstLesson, SecondLesson and ThirdLesson set on
 * trigger entry. Each lesson box stays up until one of the coroutines below clears its flag.
 */
using UnityEngine;
using System.Collections;

public class TutorialTrasponder : MonoBehaviour {

	public GUISkin stile;

	private string Taptoacc;
	private string WhenDone;
	private string CurveAhead;
	private string FilltheBar;
	private string BalanceThrottle;
	private string Overboost;

	/// <summary>
	/// Latches true on the first pass that sees acceleration, after which the two opening boxes are
	/// never drawn again.
	/// </summary>
	private bool firstAccel=false;

	/// <summary>
	/// Each coroutine waits three seconds and then clears its lesson flag, which hides the matching
	/// box.
	/// </summary>
	IEnumerator EndFirst(){
		yield return new WaitForSeconds(3);
		firstLesson.firstLess=false;
	}

	IEnumerator EndSecond(){
		yield return new WaitForSeconds(3);
		SecondLesson.SecondLess=false;
	}

	IEnumerator EndThird(){
		yield return new WaitForSeconds(3);
		ThirdLesson.thirdLess=false;
	}

	void Start () {
		// With no key stored, English is used. GetString returns an empty string for a missing
		// key, so the checks that follow do not match. A stored value outside the four handled
		// ones leaves every text null.
		if(!PlayerPrefs.HasKey("Lingua")){
			Taptoacc="Tap Throttle to accelerate!";
			WhenDone="When you're done, press pause and go back to Main Menu!";
			CurveAhead="Curve ahead! Release throttle before you fly off!";
			FilltheBar="If you fill this drift bar, car will fly off!";
			BalanceThrottle="Balance throttle to score points: it recharges the boost every 1000 points!";
			Overboost="Tap to overboost if you charged some boost in the battery!";
		}

		if(PlayerPrefs.GetString("Lingua")=="Inglese"){
			Taptoacc="Tap Throttle to accelerate!";
			WhenDone="When you're done, press pause and go back to Main Menu!";
			CurveAhead="Curve ahead! Release throttle before you fly off!";
			FilltheBar="If you fill this drift bar, car will fly off!";
			BalanceThrottle="Balance throttle to score points: it recharges the boost every 1000 points!";
			Overboost="Tap to overboost if you charged some boost in the battery!";
		}

		if(PlayerPrefs.GetString("Lingua")=="Italiano"){
			Taptoacc="Premi sull'acceleratore!";
			WhenDone="Quando finsci, puoi fare tap sul pulsante pausa!";
			CurveAhead="Curva! Rilascia l'acceleratore prima di volare via!";
			FilltheBar="Se riempi questa barra, l'auto volera' via!";
			BalanceThrottle="Bilancia l'acceleratore per driftare, ogni 1000 punti ottieni un po' di boost!";
			Overboost="Se hai un po' di boost nella batteria, fai tap su questo pulsante!";
		}

		if(PlayerPrefs.GetString("Lingua")=="Spagnolo"){
			Taptoacc="Pulse sobre el botón del acelerador!";
			WhenDone="Cuando termine, puede pulsar el botón de pausa!";
			CurveAhead="Curva! Suelte el acelerador antes de volar lejos!";
			FilltheBar="Si rellena este bar, el coche sale volando !";
			BalanceThrottle="Equilibrar el acelerador para driftar, cada 1000 puntos se obtiene un poco de boost!";
			Overboost="Si usted tiene un poco de boost en la batería, pulse este botón!";
		}

		if(PlayerPrefs.GetString("Lingua")=="Portoghese"){
			Taptoacc="Toque no acelerador!";
			WhenDone="Quando terminar, você pode pressionar o botão de pausa!";
			CurveAhead="Curve! Solte o acelerador antes de voar!";
			FilltheBar="Se você preencher este bar, o carro vai voar!";
			BalanceThrottle="Equilibrar o acelerador para driftar , a cada 1000 pontos você ganha um pouco de boost!";
			Overboost="Se você tiver um pouco de impulso na bateria, toque este botao!";
		}
	}

	// Update is called once per frame
	void Update () {

	}

	void OnGUI(){

		GUI.skin=stile;
		// The font size scales with the screen: 1080/20 gives 54. It is set again on every pass
		// because the drift-bar branch changes it.
		stile.box.fontSize=Screen.height/20;


		if(!firstAccel){

			GUI.Box(new Rect(Screen.width*0.3f,Screen.height*0.7f,Screen.width*0.4f,Screen.height*0.2f),Taptoacc);

			// The latch is set only after both boxes have already been drawn in this pass.
			if(IntefacciaTouch.imAccelerating){
				firstAccel=true;
			}

			GUI.Box(new Rect(Screen.width*0.3f,Screen.height*0.2f,Screen.width*0.4f,Screen.height*0.2f),WhenDone);
		}


		// While fuoriPista is true the lesson hints are hidden and the drift-bar hint shows
		// instead. A new coroutine starts on each OnGUI pass while the flag holds, and the
		// earliest one clears it about three seconds after the box first appears.
		if(firstLesson.firstLess && !CarScript2.fuoriPista){
			GUI.Box(new Rect(Screen.width*0.05f,Screen.height*0.02f,Screen.width*0.9f,Screen.height*0.2f),CurveAhead);
			StartCoroutine(EndFirst());
		}

		if(CarScript2.fuoriPista){
			// Integer division: 1080/25 gives 43. This change lasts only until the next pass
			// resets the size.
			stile.box.fontSize=Screen.height/25;
			GUI.Box(new Rect(Screen.width*0.1f,Screen.height*0.25f,Screen.width*0.6f,Screen.height*0.15f),FilltheBar);

		}

		// The same timed pattern as the first lesson, using SecondLesson's flag and EndSecond.
		if(SecondLesson.SecondLess && !CarScript2.fuoriPista){
			GUI.Box(new Rect(Screen.width*0.6f,Screen.height*0.2f,Screen.width*0.38f,Screen.height*0.35f),BalanceThrottle);
			StartCoroutine(EndSecond());
		}
		if(ThirdLesson.thirdLess && !CarScript2.fuoriPista){
			GUI.Box(new Rect(Screen.width*0.22f,Screen.height*0.5f,Screen.width*0.25f,Screen.height*0.35f),Overboost);
			StartCoroutine(EndThird());
		}


	}
}
