// Leaderboard scenes: the classic and night boards (NGUI rows copied from prefabs), the AR boards (GUILayout).
using UnityEngine;

public static partial class Scenes
{
	static void Leaderboards()
	{
		// Both boards name each row prefab by its rank before copying it, so the prefabs' own names do not matter.
		table["Online_leaderboard"] = delegate { Board(typeof(LeaderBoard), 100); };
		table["Online_leaderboardN"] = delegate { Board(typeof(LeaderBoardNight), 101); };
		table["LeadAR"] = delegate { Obj("LeaderBoard", null, typeof(LeaderBoardAR)); };
		table["LeadAR2"] = delegate { Obj("LeaderBoard", null, typeof(LeaderBoardAR2)); };
		table["LeadAR3"] = delegate { Obj("LeaderBoard", null, typeof(LeaderBoardAR3)); };
		table["LeadAR4"] = delegate { Obj("LeaderBoard", null, typeof(LeaderBoardAR4)); };
	}

	// A board with its row prefabs, its label arrays sized as the script counts its rows, the name box, the loading
	// sprite and the tweet buttons.
	static void Board(System.Type script, int rows)
	{
		Component b = Obj("LeaderBoard", null, script).GetComponent(script);
		Transform assets = Assets();
		Set(b, "First", Row("First", assets));
		Set(b, "Second", Row("Second", assets));
		Set(b, "Third", Row("Third", assets));
		Set(b, "Prefab", Row("gen", assets));
		Set(b, "nguiName", new UILabel[rows]);
		Set(b, "nguiTime", new UILabel[rows]);
		Set(b, "NamePlace", NameBox(b.transform));
		Set(b, "loading", Obj("loading", b.transform, typeof(UISprite)));
		Set(b, "tweetToUnlock", Obj("tweetToUnlock", b.transform, typeof(UIButton), typeof(UISprite)));
		Set(b, "tweetTime", Obj("tweetTime", b.transform, typeof(UIButton), typeof(UISprite)));
	}

	// Prefabs are assets, out of the scene: they sit under an inactive holder, so only their copies are found and shown.
	static Transform Assets()
	{
		GameObject assets = Obj("Prefabs");
		assets.SetActive(false);
		return assets.transform;
	}
	// A row prefab: the rank and name label, the time label.
	static GameObject Row(string name, Transform assets)
	{
		GameObject row = Obj(name, assets);
		Obj("Label", row.transform, typeof(UILabel));
		Obj("Time", row.transform, typeof(UILabel));
		return row;
	}

	// The NGUI input the player types a name in, showing the placeholder InsertingName ignores.
	static GameObject NameBox(Transform parent)
	{
		GameObject box = Obj("NamePlace", parent, typeof(UIInput), typeof(UILabel));
		box.GetComponent<UIInput>().value = box.GetComponent<UILabel>().text = "INSERT YOUR NAME!";
		return box;
	}
}
