// ArRaces scenes.
using UnityEngine;

public static partial class Scenes
{
	static void ArRaces()
	{
	}
}
