// Builds the scenes' objects in code and wires the scripts' public fields, as the scenes would.
using System;
using System.Collections.Generic;
using ProgressBar;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
	private static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	private static void NewScene()
	{
		GameObject.All.Clear();
		SceneManager.loadedScene = null;
	}

	// The garage: eight helicopters, 1 free, 2 to 4 for 30, 60 and 90 stars, 5 paid, 6 after a day,
	// 7 once map 1 is complete, 8 on a date and not paintable.
	public static CamGarage Garage()
	{
		NewScene();
		// The game's first launch, which another scene records.
		if (PlayerPrefs.GetString("secfirstlaunch", "") == "")
		{
			PlayerPrefs.SetString("secfirstlaunch", ((long)(DateTime.UtcNow - new DateTime(2010, 1, 1)).TotalSeconds).ToString());
		}
		new GameObject("ClicButton").AddComponent<AudioSource>();
		new GameObject("Toast").AddComponent<Text>().gameObject.AddComponent<Toast>();
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<AudioSource>();
		CamGarage garage = camera.AddComponent<CamGarage>();
		garage.myIap = camera.AddComponent<Iap>();
		garage.txtStars = new GameObject("Stars").AddComponent<Text>();
		garage.carName = new GameObject("CarName").AddComponent<Text>();
		garage.gameobjectLock = new GameObject("Lock");
		garage.starUnlock = Child(garage.gameobjectLock, "StarUnlock");
		garage.image = Child(garage.starUnlock, "StarImage");
		garage.txtStarU = Child(garage.starUnlock, "StarPrice").AddComponent<Text>();
		garage.gameobjectLockTime = new GameObject("LockTime");
		garage.txtTimeUnlock = Child(garage.gameobjectLockTime, "TimeLeft").AddComponent<Text>();
		garage.gameobjectLockDate = new GameObject("LockDate");
		garage.gameObjectLockMap = new GameObject("LockMap");
		garage.txtMapUnlock = Child(garage.gameObjectLockMap, "MapText").AddComponent<Text>();
		garage.gameobjectLockColor = new GameObject("LockColor");
		garage.guiColorPick = new GameObject("ColorPick").AddComponent<GUITexture>();
		garage.guiColorPickLock = new GameObject("ColorPickLock").AddComponent<GUITexture>();
		// The colour wheel's art is not here: a placeholder whose colour follows the position.
		garage.txtColorPick = new Texture2D(281, 281);
		for (int x = 0; x <= 280; x++)
		{
			for (int y = 0; y <= 280; y++)
			{
				garage.txtColorPick.SetPixel(x, y, new Color(x / 280f, y / 280f, 1f - x / 280f));
			}
		}
		garage.progressAcc = new GameObject("Acc").AddComponent<ProgressBarBehaviour>();
		garage.progressSpeed = new GameObject("Speed").AddComponent<ProgressBarBehaviour>();
		garage.progressHand = new GameObject("Hand").AddComponent<ProgressBarBehaviour>();
		garage.pointOn = new Sprite { name = "on" };
		garage.pointOff = new Sprite { name = "off" };
		garage.allCars = new List<GameObject>();
		garage.allPoints = new List<Image>();
		int[] stars = { 0, 30, 60, 90, 6, 0, 0, 0 };
		for (int i = 0; i < 8; i++)
		{
			CarInfo car = new GameObject("Heli" + (i + 1)).AddComponent<CarInfo>();
			car.ID = "heli" + (i + 1);
			car.defaultColor = new Color(1f, i / 8f, 0f);
			car.MainTexture = new Material();
			car.canColor = i != 7;
			car.Acc100 = 30 + 10 * i;
			car.Speed100 = 100 - 10 * i;
			car.Hand100 = 50 + 5 * i;
			car.StarToUnlock = stars[i];
			car.TimeToUnlock = i == 5;
			car.TimeToUnlockDay = 1;
			car.CompleteMapUnlock = i == 6;
			car.mapNubmerUnlock = 1;
			car.DateToUnlock = i == 7;
			garage.allCars.Add(car.gameObject);
			garage.allPoints.Add(new GameObject("Dot" + (i + 1)).AddComponent<Image>());
		}
		return garage;
	}

	// A fire two levels below the Canadair's mission object.
	public static CanadairFire Fire()
	{
		NewScene();
		GameObject canadair = new GameObject("Canadair");
		canadair.AddComponent<AudioSource>();
		canadair.AddComponent<CanadairMain>();
		GameObject fire = Child(Child(canadair, "Fires"), "Fire");
		Child(fire, "ColFire");
		CanadairFire canadairFire = fire.AddComponent<CanadairFire>();
		canadairFire.effect1 = fire.AddComponent<ParticleEmitter>();
		canadairFire.effect2 = fire.AddComponent<ParticleEmitter>();
		return canadairFire;
	}

	// Something that flies into a fire: the player's plane is on layer 14.
	public static Collider Body(int layer)
	{
		return new GameObject("Layer " + layer) { layer = layer }.AddComponent<Collider>();
	}
}
