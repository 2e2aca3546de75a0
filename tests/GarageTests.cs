using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scripts keep their state in statics, as in the game: these tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GarageTests
{
	/// <summary>
	/// Collects everything written to Console during one test; the stub's OpenURL, Android Call and
	/// LoadScene print here, and that is how the tests see them.
	/// </summary>
	private StringWriter output = new StringWriter();

	public GarageTests()
	{
		// The prefs file is read only once per process, so clearing the loaded values here also
		// hides any playerprefs.txt saved by earlier tests.
		PlayerPrefs.DeleteAll();
		Config.CAR = 1;
		Config.muteAll = Config.muteMusic = AudioListener.pause = false;
		checkCompleteLevels.map1Complete = checkCompleteLevels.map2Complete = false;
		GarageAnalytics.startSession = true;
		// Console.SetOut is process-wide, which is one more reason the tests must not run in
		// parallel.
		Console.SetOut(this.output);
	}

	/// <summary>
	/// The callback changes the built scene before Host.Open starts it, so a CarInfo can be altered
	/// before the garage reads it.
	/// </summary>
	private static CamGarage Open(Action<CamGarage> scene = null)
	{
		CamGarage garage = Scenes.Garage();
		scene?.Invoke(garage);
		Host.Open();
		return garage;
	}

	/// <summary>
	/// Sends the button's method name to the garage object, runs one frame, then advances time by
	/// wait seconds so that work the tap scheduled for later can run.
	/// </summary>
	private static void Tap(CamGarage garage, string button, float wait = 0f)
	{
		garage.gameObject.SendMessage(button);
		Host.Frame();
		Host.Wait(wait);
	}

	/// <summary>
	/// currentCar counts from zero, so Go(garage, 5) taps NextCar, with a 0.3 s wait each time,
	/// until index 4; it never moves backwards.
	/// </summary>
	private static void Go(CamGarage garage, int helicopter)
	{
		while (garage.currentCar < helicopter - 1)
		{
			Tap(garage, "NextCar", 0.3f);
		}
	}

	[Fact]
	public void OpeningShowsTheSavedStateAndCountsTheVisit()
	{
		PlayerPrefs.SetInt("stars", 25);
		PlayerPrefs.SetFloat("color-heli2-g", 0.5f);
		Open();
		AudioListener.pause = true;
		// Config.CAR counts from 1, so 2 selects allCars[1], the Kestrel, and its indicator point
		// allPoints[1].
		Config.CAR = 2;
		CamGarage garage = Open();
		Assert.Equal(2, PlayerPrefs.GetInt("VisitGarageCount"));
		Assert.Equal(0.5f, garage.allCars[1].GetComponent<CarInfo>().MainTexture.color.g);
		Assert.Equal("25", garage.txtStars.text);
		Assert.Equal("Kestrel", garage.carName.text);
		Assert.Same(garage.pointOn, garage.allPoints[1].sprite);
		Assert.Equal(40f, garage.progressAcc.Value);
		Assert.True(garage.allCars[1].activeSelf && !garage.allCars[0].activeSelf);
		Assert.True(garage.GetComponent<AudioSource>().isPlaying);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void BrowsingSwapsTheHelicopterAndStopsAtBothEnds()
	{
		CamGarage garage = Open();
		// PreviousCar on the first helicopter leaves the index at 0, and NextCar on the last
		// leaves it at 7: the list does not wrap.
		Tap(garage, "PreviousCar");
		Assert.Equal(0, garage.currentCar);
		Tap(garage, "NextCar", 0.3f);
		Assert.Equal("Kestrel", garage.carName.text);
		Assert.Equal(40f, garage.progressAcc.Value);
		Assert.Same(garage.pointOff, garage.allPoints[0].sprite);
		Assert.False(garage.allCars[0].activeSelf);
		Assert.Equal(1f, garage.allCars[1].transform.localScale.x);
		Go(garage, 8);
		Tap(garage, "NextCar");
		Assert.Equal(7, garage.currentCar);
		Tap(garage, "PreviousCar", 0.3f);
		Assert.Equal("Crane", garage.carName.text);
	}

	[Fact]
	public void EachKindOfLockShowsUntilItsConditionHolds()
	{
		// Helicopter 7 is set to need map 2 before start, so that its map lock can be checked
		// further on.
		CamGarage garage = Open(g => g.allCars[6].GetComponent<CarInfo>().mapNubmerUnlock = 2);
		Tap(garage, "NextCar", 0.1f);
		Assert.False(garage.gameobjectLock.activeSelf);
		// The lock panel is still hidden 0.1 s after the tap and shown by 0.2 s; with no stars
		// saved, helicopter 2 asks for 30.
		Host.Wait(0.1f);
		Assert.True(garage.gameobjectLock.activeSelf && garage.starUnlock.activeSelf && garage.image.activeSelf);
		Assert.Equal("or 30", garage.txtStarU.text);
		Go(garage, 5);
		Assert.Equal("6", garage.txtStarU.text);
		Assert.False(garage.image.activeSelf);
		Go(garage, 6);
		Assert.True(garage.gameobjectLockTime.activeSelf);
		string before = garage.txtTimeUnlock.text;
		// The countdown has ticked after just over a second, so its text changes while it still
		// reads 23 : 59.
		Host.Wait(1.1f);
		Assert.StartsWith("23 : 59 : ", garage.txtTimeUnlock.text);
		Assert.NotEqual(before, garage.txtTimeUnlock.text);
		Go(garage, 7);
		Assert.True(garage.gameObjectLockMap.activeSelf && garage.gameobjectLock.activeSelf && !garage.starUnlock.activeSelf);
		Assert.Equal("Complete map 2 to unlock", garage.txtMapUnlock.text);
		Go(garage, 8);
		Assert.True(garage.gameobjectLockDate.activeSelf);
		// Browsing onto a locked helicopter never selects it, so CAR is still 1.
		Assert.Equal(1, Config.CAR);

		// With secfirstlaunch set and map 2 complete, the time and map locks are gone, and
		// browsing onto those helicopters selects them.
		PlayerPrefs.SetString("secfirstlaunch", "1000");
		checkCompleteLevels.map2Complete = true;
		garage = Open(g => g.allCars[6].GetComponent<CarInfo>().mapNubmerUnlock = 2);
		Go(garage, 6);
		Assert.False(garage.gameobjectLockTime.activeSelf);
		Assert.Equal(6, Config.CAR);
		Go(garage, 7);
		Assert.False(garage.gameObjectLockMap.activeSelf);
		Assert.Equal(7, Config.CAR);
	}

	[Fact]
	public void DraggingOrbitsWithinThePitchLimitsAndKeepsTurning()
	{
		CamGarage garage = Open();
		// Dragging far up and then far down pins the camera height at the pitch limits, 0.67 and
		// 3.02, however far the finger goes.
		Host.Finger(100f, 100f, true, false);
		Host.Finger(150f, 3000f, false, false);
		Assert.Equal(0.67f, garage.transform.position.y, 2);
		Host.Finger(150f, -9000f, false, false);
		Assert.Equal(3.02f, garage.transform.position.y, 2);
		Host.Finger(150f, -9000f, false, true);
		Vector3 released = garage.transform.position;
		// After the finger is released the orbit keeps moving, so x has changed half a second
		// later.
		Host.Wait(0.5f);
		Assert.NotEqual(released.x, garage.transform.position.x);
	}

	[Fact]
	public void TheColourWheelPaintsAndSavesUnlessLockedOrUnpaintable()
	{
		CamGarage garage = Open();
		// A press at 740,420 falls on the colour wheel, which grows from 80 to 200 pixels wide
		// while it is held and shrinks back on release.
		Host.Finger(740f, 420f, true, false);
		Assert.Equal(200f, garage.guiColorPick.pixelInset.width);
		Host.Finger(600f, 300f, false, false);
		Color first = Config.COLORCAR;
		Host.Finger(760f, 420f, false, false);
		Assert.NotEqual(first, Config.COLORCAR);
		Assert.Equal(Config.COLORCAR, garage.allCars[0].GetComponent<CarInfo>().MainTexture.color);
		Host.Finger(760f, 420f, false, true);
		Assert.Equal(80f, garage.guiColorPick.pixelInset.width);
		Color picked = Config.COLORCAR;
		garage = Open();
		Assert.Equal(picked, garage.allCars[0].GetComponent<CarInfo>().MainTexture.color);

		// With the key absent the wheel was usable, and 0 locks it: a press shows the lock panel
		// and the wheel stays at 80.
		PlayerPrefs.SetInt("iap-color", 0);
		garage = Open();
		Assert.True(garage.guiColorPickLock.gameObject.activeSelf);
		Host.Finger(740f, 420f, true, false);
		Assert.True(garage.gameobjectLockColor.activeSelf);
		Assert.Equal(80f, garage.guiColorPick.pixelInset.width);
		garage = Open(g => g.allCars[0].GetComponent<CarInfo>().canColor = false);
		Assert.False(garage.guiColorPick.gameObject.activeSelf);
	}

	[Fact]
	public void StarsUnlockWhenThereAreEnoughAndOtherHelicoptersGoToTheStore()
	{
		PlayerPrefs.SetInt("stars", 20);
		CamGarage garage = Open();
		Go(garage, 2);
		// Twenty stars are short of the 30 needed, so a toast appears and the count stays at 20.
		Tap(garage, "clickStarCar");
		Assert.Equal("You need more stars", Config.myToast.GetComponent<Text>().text);
		Assert.Equal(20, Config.STARS);
		PlayerPrefs.SetInt("stars", 100);
		garage = Open();
		Go(garage, 2);
		Tap(garage, "clickStarCar", 0.3f);
		Assert.Equal(2, Config.CAR);
		Assert.False(garage.gameobjectLock.activeSelf);
		Go(garage, 5);
		// Helicopter 5 goes to the store instead: BuyBuy is printed, selectNum records index 4 and
		// the lock stays.
		Tap(garage, "clickStarCar", 0.3f);
		Assert.Contains("BuyBuy()", this.output.ToString());
		Assert.Equal(4, PlayerPrefs.GetInt("selectNum"));
		Assert.True(garage.gameobjectLock.activeSelf);
		garage = Open();
		// The star unlock cost 30 of the 100 stars, so 70 remain on reopening.
		Assert.Equal("70", garage.txtStars.text);
		Go(garage, 2);
		Assert.False(garage.gameobjectLock.activeSelf);
	}

	[Fact]
	public void StorePurchasesWaitForTheStoresConfirmation()
	{
		CamGarage garage = Open();
		Go(garage, 5);
		Tap(garage, "clickBuyCar", 0.3f);
		Tap(garage, "Buy");
		// The store calls only print; iap-heli5 stays 0 until the callbacks are invoked by hand.
		Assert.Contains("Iap.Launch heli5", this.output.ToString());
		Assert.Contains("BuyAll()", this.output.ToString());
		Assert.True(garage.gameobjectLock.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("iap-heli5"));
		garage.BuyBuyCallBack();
		garage.BuyAllCallBack();
		Assert.Equal(1, PlayerPrefs.GetInt("iap-heli5"));
		Config.CAR = 1;
		Tap(garage, "clickBack");
		Assert.Equal(5, Config.CAR);
		garage = Open();
		Assert.Equal("12000", garage.txtStars.text);
	}

	[Fact]
	public void UpdateOpensTheStorePage()
	{
		Tap(Open(), "clickUpdateGame");
		Assert.Contains("OpenURL market://details?id=" + Config.BundleID, this.output.ToString());
	}

	[Fact]
	public void PlayKeepsTheMusicPositionAndLoadsTheFlight()
	{
		CamGarage garage = Open();
		// One second of music plays before Play, and the position carries into the next garage, so
		// the new source reports more than a second.
		Host.Wait(1f);
		Tap(garage, "clickPlay");
		Assert.Equal("FreeFlight", SceneManager.loadedScene);
		Assert.False(garage.GetComponent<AudioSource>().isPlaying);
		Assert.True(Open().GetComponent<AudioSource>().time > 1f);
	}

	[Fact]
	public void TheBackKeyEndsTheSessionAndLoadsTheMenu()
	{
		Open();
		Input.keyDown = KeyCode.Escape;
		Host.Frame();
		Assert.Equal("Menu", SceneManager.loadedScene);
		Assert.False(GarageAnalytics.startSession);
	}

	[Fact]
	public void AnalyticsReportEachEventWhileTheSessionIsOpen()
	{
		PlayerPrefs.SetInt("stars", 100);
		CamGarage garage = Open();
		Go(garage, 2);
		Host.Finger(740f, 420f, true, false);
		Tap(garage, "clickStarCar");
		Tap(garage, "clickBuyCar");
		Tap(garage, "clickBack");
		foreach (string report in new[] { "colour change, helicopter 1", "star unlock, helicopter 1", "store purchase, helicopter 1", "exit" })
		{
			Assert.Contains("Analytics: garage " + report, this.output.ToString());
		}
		// clickBack ended the session, so once the buffer is cleared a fresh garage reports
		// nothing.
		this.output.GetStringBuilder().Clear();
		garage = Open();
		Host.Finger(740f, 420f, true, false);
		Assert.DoesNotContain("Analytics", this.output.ToString());
	}

	[Fact]
	public void MutedSoundStaysMuted()
	{
		Config.muteMusic = true;
		Config.muteAll = true;
		CamGarage garage = Open();
		Assert.False(garage.GetComponent<AudioSource>().isPlaying);
		Assert.False(AudioListener.pause);
		// OnApplicationPause with false applies the saved mute again.
		Host.Send("OnApplicationPause", false);
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void AFireGoesOutOnlyUnderTheDumpingPlane()
	{
		CanadairFire fire = Scenes.Fire();
		Host.Open();
		CanadairMain canadair = fire.transform.parent.parent.GetComponent<CanadairMain>();
		fire.gameObject.SendMessage("OnTriggerEnter", Scenes.Body(14));
		Host.Wait(1f);
		// Before isVidange is set, and for a body made with 3, the fire keeps its full life.
		canadair.isVidange = true;
		fire.gameObject.SendMessage("OnTriggerEnter", Scenes.Body(3));
		fire.gameObject.SendMessage("OnTriggerExit", Scenes.Body(14));
		Host.Wait(1f);
		Assert.Equal(1f, fire.isLife);
		fire.gameObject.SendMessage("OnTriggerEnter", Scenes.Body(14));
		// Staying 2.7 s under the dumping plane puts the fire out: both emitters stop, ColFire is
		// deactivated and the Canadair's sound plays.
		Host.Wait(2.7f);
		Assert.False(fire.effect1.emit || fire.effect2.emit);
		Assert.False(fire.transform.Find("ColFire").gameObject.activeSelf);
		Assert.True(canadair.GetComponent<AudioSource>().isPlaying);
		fire.gameObject.SendMessage("OnTriggerEnter", Scenes.Body(14));
		// Once the fire is out, a new entry no longer marks the player as inside.
		Assert.False(fire.isPlayerIn);
	}
}
