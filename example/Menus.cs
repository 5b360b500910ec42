// Menu scenes: splash, main menu, mode, world and track pickers, garage, AR menus.
using UnityEngine;

public static partial class Scenes
{
	static void Menus()
	{
		table["splash"] = delegate { Obj("Splash", null, typeof(splash), typeof(TargetFramerate)); };
		table["main_menu"] = delegate
		{
			Obj("Menu", null, typeof(NewMenuScript));
			Obj("Musica", null, typeof(Musica), typeof(MusicDontDest));
			Obj("Mute", null, typeof(Mute_case));
		};
		table["ClassicChoose"] = delegate { Obj("Menu", null, typeof(ClassicSubmenu)); };
		table["LevelChose"] = delegate { Obj("Menu", null, typeof(LevelChose)); };
		table["Philsroom"] = delegate { Obj("Menu", null, typeof(PhilsRoommenu)); };
		table["Footballstadium"] = delegate { Obj("Menu", null, typeof(FootballStadiumMenu)); };
		table["TheSpaceStation"] = delegate { Obj("Menu", null, typeof(SpaceStation)); };
		table["Norm_submenu"] = delegate { Obj("Menu", null, typeof(N_Submenu)); };
		table["Garage"] = delegate
		{
			// Seven cars 10 units apart; the camera starts in front of the first.
			GameObject cam = Obj("Main Camera", null, typeof(Camera), typeof(Car_select_camera));
			cam.transform.position = At(-10, 1, -10);
			for (int i = 0; i < 7; i++)
			{
				GameObject car = Obj("Car" + (i + 1), null, typeof(CarMenuRotation));
				car.transform.position = At(-10 + 10 * i, 0, 0);
				car.GetComponent<CarMenuRotation>().rotspeed = 30;
			}
		};
		table["ARChoose"] = delegate { Obj("Menu", null, typeof(ARSubmenuOne)); };
		table["AR_submenu"] = delegate { Obj("Menu", null, typeof(AR_Submenu)); };
		// The instructions for the printed track, and the way back.
		table["ARGarage"] = delegate { Obj("Menu", null, typeof(instruct_screen), typeof(ReturnButton)); };
	}
}
