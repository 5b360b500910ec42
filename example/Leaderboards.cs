// Leaderboard scenes: the classic and night boards (NGUI rows copied from prefabs), the AR boards (GUILayout).
using UnityEngine;

public static partial class Scenes
{
	static void Leaderboards()
	{
		// The row prefabs are named as their copies are looked up: 1, 2, 3 and 100. Both boards rename the
		// plain row prefab after each copy (to 4, 5 ... 100), so its first copy must come out as "100(Clone)":
		// a missing "N(Clone)/Label" throws before LeaderBoard's "gen(Clone)" fallback is reached.
		table["Online_leaderboard"] = delegate
		{
			LeaderBoard b = Obj("LeaderBoard", null, typeof(LeaderBoard)).GetComponent<LeaderBoard>();
			Transform assets = Assets();
			b.First = Row("1", assets);
			b.Second = Row("2", assets);
			b.Third = Row("3", assets);
			b.Prefab = Row("100", assets);
			b.nguiName = new UILabel[100];
			b.nguiTime = new UILabel[100];
			b.NamePlace = NameBox(b.transform);
			b.loading = Obj("loading", b.transform, typeof(UISprite));
			b.tweetToUnlock = Obj("tweetToUnlock", b.transform, typeof(UIButton), typeof(UISprite));
			b.tweetTime = Obj("tweetTime", b.transform, typeof(UIButton), typeof(UISprite));
		};
		table["Online_leaderboardN"] = delegate
		{
			LeaderBoardNight b = Obj("LeaderBoard", null, typeof(LeaderBoardNight)).GetComponent<LeaderBoardNight>();
			Transform assets = Assets();
			b.First = Row("1", assets);
			b.Second = Row("2", assets);
			b.Third = Row("3", assets);
			b.Prefab = Row("100", assets);
			b.nguiName = new UILabel[101];
			b.nguiTime = new UILabel[101];
			b.NamePlace = NameBox(b.transform);
			b.loading = Obj("loading", b.transform, typeof(UISprite));
			b.tweetToUnlock = Obj("tweetToUnlock", b.transform, typeof(UIButton), typeof(UISprite));
			b.tweetTime = Obj("tweetTime", b.transform, typeof(UIButton), typeof(UISprite));
		};
		table["LeadAR"] = delegate { Obj("LeaderBoard", null, typeof(LeaderBoardAR)); };
		table["LeadAR2"] = delegate { Obj("LeaderBoard", null, typeof(LeaderBoardAR2)); };
		table["LeadAR3"] = delegate { Obj("LeaderBoard", null, typeof(LeaderBoardAR3)); };
		table["LeadAR4"] = delegate { Obj("LeaderBoard", null, typeof(LeaderBoardAR4)); };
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
