// Races against the computer: Track1AI..Track18AI, one rig for all.
using UnityEngine;

public static partial class Scenes
{
	static void AiRaces()
	{
		for (int n = 1; n <= 12; n++) table["Track" + n + "AI"] = AiRace;
		// The space station's tracks turn the Earth behind them.
		for (int n = 13; n <= 18; n++) table["Track" + n + "AI"] = delegate { AiRace(); Obj("Earth", null, typeof(RotazioneTerrestre)); };
	}

	// The player's car on the inner slot, the computer's on the outer one, the line with the countdown, lap, result and
	// buttons, the touch interface and the pause menu.
	static void AiRace()
	{
		Transform[] path = Track("Path", At(0, 0, 0), 10, 20);
		CarScriptAiMode player = Car("Slotcar", "Character", typeof(ControllerAiMode), path, typeof(CarScriptAiMode)).GetComponent<CarScriptAiMode>();
		// The car's body, with its own collider and crash sounds.
		GameObject body = Obj("Scocca", player.transform, typeof(Scocca_crash));
		Box(body, At(0.6f, 0.2f, 0.6f), false).center = At(0, 0.35f, 0);
		body.layer = 2;
		player.Posizionamento = GameObject.Find("Character/Controller");
		player.RotazioneAssoluta = GameObject.Find("Character");
		player.forOneStar = 1000; // one star up to 1000, two up to forThreeStars (2000), three above
		GameObject.Find("Character").GetComponent<ControllerAiMode>().inertia = 0.005f;
		Hidden(player, "stellavuotauno", "stellavuotadue", "stellavuotatre", "stellapienauno", "stellapienadue", "stellapienatre",
			"punteggiodrift", "penalitafinale", "totalefinale");

		Transform[] lane = Track("PathAI", At(0, 0, 0), 11.5f, 20);
		CarScriptAi computer = Car("SlotcarAI", "CharacterAI", typeof(ControllerAi), lane, typeof(CarScriptAi), typeof(CadutaCasualeAI)).GetComponent<CarScriptAi>();
		computer.Posizionamento = GameObject.Find("CharacterAI/Controller");
		computer.RotazioneAssoluta = GameObject.Find("CharacterAI");
		GameObject.Find("CharacterAI").GetComponent<ControllerAi>().MaXVelAI = 0.08f; // 12.5 s a lap; the player's top is 10 s

		// The contact spots in the middle of the computer's bends, one lane wide: its car falls there when tagged Player.
		Gate("Contatto", lane, 0.25f, typeof(RilevamentoContattoAI)).GetComponent<Collider>().size = At(1, 4, 0.5f);
		Gate("Contatto", lane, 0.75f, typeof(RilevamentoContattoAI)).GetComponent<Collider>().size = At(1, 4, 0.5f);
		// What a car's body meets off its slot: the scenery all round above the track when it flies off, and the track's
		// trigger, just over a car on its slot, when it is put back and drops onto the track.
		Box(Obj("Scenario"), At(4000, 10, 4000), true).transform.position = At(0, 6, 0);
		Box(Obj("col_pista"), At(60, 0.2f, 40), true).transform.position = At(0, 0.35f, 0);

		CheckpointAiMode line = Gate("Trasponder", path, 0.02f, typeof(CheckpointAiMode)).GetComponent<CheckpointAiMode>();
		Hidden(line, "three", "two", "one", "go", "YouWinOrLose", "ToMenu", "Restarter", "Next");
		line.three.text = "3";
		line.two.text = "2";
		line.one.text = "1";
		line.go.text = "GO";
		line.YouWinOrLose.text = "You win!";
		Sound(Obj("Touch", null, typeof(IntefacciaTouch)), "boost");
		Obj("Pausa", null, typeof(Pausa));
	}

	// Widgets the scene holds switched off until their script shows them: a child named after each field.
	static void Hidden(Component script, params string[] fields)
	{
		foreach (string field in fields)
		{
			System.Reflection.FieldInfo f = script.GetType().GetField(field);
			GameObject g = Obj(field, script.transform);
			f.SetValue(script, g.AddComponent(f.FieldType));
			g.SetActive(false);
		}
	}
}
