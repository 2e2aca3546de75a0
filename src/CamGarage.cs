/*
 * Runs the garage screen. It orbits a camera around a fixed target point and lets the player swipe
 * through the cars in allCars with a shrink-and-grow swap. For each car it shows stats, a color
 * wheel and whichever lock panel applies. Awake sets up the camera geometry, the color-wheel
 * layout and each car's saved color, and Start picks the car to show. Each frame, Update reads
 * mouse input for the wheel, orbit drags, the swap animation and the unlock countdown, and
 * LateUpdate then places the camera from the angles Update set. Unlocks, purchases and colors are
 * written to PlayerPrefs and the static Config, which carry the chosen car and color to other
 * scenes.
 */
using System;
using System.Collections.Generic;
using ProgressBar;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Token: 0x0200027B RID: 635
public class CamGarage : MonoBehaviour
{
	// Token: 0x0600175A RID: 5978 RVA: 0x0006FCE8 File Offset: 0x0006E0E8
	public void changeColor(int numbercar)
	{
		// Forwards to GarageAnalytics. Update only calls this when canSession is set.
		GarageAnalytics.ChangeColorAfterMessage(numbercar);
	}

	// Token: 0x0600175B RID: 5979 RVA: 0x0006FCF0 File Offset: 0x0006E0F0
	public void buyCar(int numbercar)
	{
		// Forwards to GarageAnalytics. clickStarCar only calls this when canSession is set.
		GarageAnalytics.buyCarAfterMessage(numbercar);
	}

	// Token: 0x0600175C RID: 5980 RVA: 0x0006FCF8 File Offset: 0x0006E0F8
	public void buyCarIAP(int numbercar)
	{
		// Forwards to GarageAnalytics. clickBuyCar only calls this when canSession is set.
		GarageAnalytics.buyCarAfterMessageIAP(numbercar);
	}

	// Token: 0x0600175D RID: 5981 RVA: 0x0006FD00 File Offset: 0x0006E100
	public void exitGarage()
	{
		// Forwards to GarageAnalytics. clickBack calls this once per session, then clears
		// GarageAnalytics.startSession.
		GarageAnalytics.JustExitGarage();
	}

	// Token: 0x0600175E RID: 5982 RVA: 0x0006FD08 File Offset: 0x0006E108
	private void Awake()
	{
		// On the first garage visit this sets the static flag and seeds the stored visit count at
		// 1. Later visits add one to the stored count.
		if (!GarageAnalytics.visitedGarage)
		{
			GarageAnalytics.visitedGarage = true;
			PlayerPrefs.SetFloat("visitedGarage", 1f);
			PlayerPrefs.SetInt("VisitGarageCount", 1);
		}
		else
		{
			PlayerPrefs.SetInt("VisitGarageCount", PlayerPrefs.GetInt("VisitGarageCount") + 1);
		}
		if (GarageAnalytics.startSession)
		{
			// canSession gates every analytics call in this class. It is read once here, so ending
			// the session in clickBack affects only later loads.
			this.canSession = true;
		}
		this.audioClic = GameObject.Find("ClicButton").GetComponent<AudioSource>();
		// Seconds since the same fixed epoch that updateCarInfo uses for the time lock. A missing
		// key yields "0", so elapsed time would be counted from the epoch itself.
		this.TimeFirstLaunch = double.Parse(PlayerPrefs.GetString("secfirstlaunch", "0"));
		// A random starting yaw makes each visit open at a different angle around the car.
		this.rotateView.y = UnityEngine.Random.Range(0, 360);
		this.thisTransform = base.transform;
		this.distance = this.DistanceDefault;
		// Builds the direction that points back and up from the target. With AngleDefault 12, y =
		// sin(12°) ≈ 0.208, so after normalizing and scaling by 5.6 the offset is about (0, 1.14,
		// -5.48).
		this.backwardUp = new Vector3(0f, Mathf.Sin(this.AngleDefault * Mathf.PI / 180f), -1f);
		this.backwardUp.Normalize();
		this.normalCam = this.Target + this.backwardUp * this.distance;
		// The wheel is sized from the screen width. On a 1000 px wide screen the small wheel is
		// 100 px, the enlarged one is 250 px with a half-size of 125, and the padding is 20 px.
		this.sizeColorPick = Screen.width * 0.1f;
		this.sizeColorPickBig = this.sizeColorPick * 2.5f;
		this.sizeColorPickBigDIV2 = this.sizeColorPickBig / 2f;
		this.paddingColorPick = this.sizeColorPick * 0.2f;
		// pixelInset is measured from the bottom-left, so subtracting size and padding puts the
		// wheel in the top-right corner.
		this.guiColorPick.pixelInset = new Rect(Screen.width - this.sizeColorPick - this.paddingColorPick, Screen.height - this.sizeColorPick - this.paddingColorPick, this.sizeColorPick, this.sizeColorPick);
		float lockSize = this.sizeColorPick * 0.5f;
		// The lock icon is half the wheel's size and is offset by a quarter of the wheel, which
		// centers it on the wheel.
		this.guiColorPickLock.pixelInset = new Rect(this.guiColorPick.pixelInset.x + lockSize / 2f, this.guiColorPick.pixelInset.y + lockSize / 2f, lockSize, lockSize);
		// Every lock panel starts hidden, and updateCarInfo re-shows the one that applies.
		this.gameobjectLockColor.SetActive(false);
		this.gameobjectLockTime.SetActive(false);
		this.gameobjectLockDate.SetActive(false);
		this.gameObjectLockMap.SetActive(false);
		// Restores each car's color from the keys "color-<ID>-r/g/b", falling back to the car's
		// defaultColor when a key is absent.
		for (int i = 0; i < this.allCars.Count; i++)
		{
			CarInfo carInfo = this.allCars[i].GetComponent<CarInfo>();
			float red = PlayerPrefs.GetFloat("color-" + carInfo.ID + "-r", carInfo.defaultColor.r);
			float green = PlayerPrefs.GetFloat("color-" + carInfo.ID + "-g", carInfo.defaultColor.g);
			float blue = PlayerPrefs.GetFloat("color-" + carInfo.ID + "-b", carInfo.defaultColor.b);
			carInfo.MainTexture.color = new Color(red, green, blue);
		}
	}

	// Token: 0x0600175F RID: 5983 RVA: 0x00070068 File Offset: 0x0006E468
	private void Start()
	{
		Config.toMenu = true;
		if (!Config.muteAll)
		{
			AudioListener.pause = false;
		}
		// Loads the star balance into Config.STARS, which clickStarCar spends from and
		// BuyAllCallBack adds to.
		Config.STARS = PlayerPrefs.GetInt("stars", 0);
		Debug.Log("Coin" + PlayerPrefs.GetInt("stars", 0));
		this.txtStars.text = FPLocalization.Instance.NumberToLocalizedString(Config.STARS.ToString());
		// Config.CAR is 1-based, while currentCar is a 0-based index shared by allCars and
		// allPoints, so those two lists must line up.
		this.currentCar = Config.CAR - 1;
		// A nonzero heliName overrides the index once and is then reset. Because 0 means "none",
		// index 0 cannot be requested this way.
		if (GarageAnalytics.heliName != 0)
		{
			this.currentCar = GarageAnalytics.heliName;
			GarageAnalytics.heliName = 0;
		}
		// Only the current car is active, and its dot is the only one lit.
		for (int i = 0; i < this.allCars.Count; i++)
		{
			if (this.currentCar == i)
			{
				this.allCars[i].SetActive(true);
				this.allPoints[i].sprite = this.pointOn;
			}
			else
			{
				this.allCars[i].SetActive(false);
				this.allPoints[i].sprite = this.pointOff;
			}
		}
		this.updateCarInfo();
		// The counter stops being written once it passes 3.
		int launchCount = PlayerPrefs.GetInt("launchGarage", 0);
		if (launchCount <= 3)
		{
			PlayerPrefs.SetInt("launchGarage", launchCount + 1);
			PlayerPrefs.Save();
		}
		// The sku passed here only decides between the color branch and the car branch and names
		// the "iap-" key. BuDanOK picks the car itself from the saved "selectNum".
		CarInfo selectedCar = this.allCars[AdMander.Instance.selectNum].GetComponent<CarInfo>();
		this.BuDanOK(selectedCar.ID);
	}

	// Token: 0x06001760 RID: 5984 RVA: 0x0007016C File Offset: 0x0006E56C
	public void BuDanOK(string sku)
	{
		// Has the same effect as retourPurchaseOK, except the car index comes from the saved
		// "selectNum" that clickStarCar writes, rather than from currentCar.
		if (sku == "color")
		{
			this.gameobjectLockColor.SetActive(false);
			this.guiColorPickLock.gameObject.SetActive(false);
			PlayerPrefs.SetInt("iap-color", 1);
			PlayerPrefs.Save();
		}
		else
		{
			Config.CAR = PlayerPrefs.GetInt("selectNum", 0) + 1;
			CarInfo carInfo = this.allCars[PlayerPrefs.GetInt("selectNum", 0)].GetComponent<CarInfo>();
			Config.COLORCAR = carInfo.MainTexture.color;
			PlayerPrefs.SetInt("car", Config.CAR);
			PlayerPrefs.SetFloat("color-r", Config.COLORCAR.r);
			PlayerPrefs.SetFloat("color-g", Config.COLORCAR.g);
			PlayerPrefs.SetFloat("color-b", Config.COLORCAR.b);
			PlayerPrefs.Save();
			this.gameobjectLock.SetActive(false);
			// Marks the sku as owned. updateCarInfo reads "iap-<ID>" to skip the star lock.
			PlayerPrefs.SetInt("iap-" + sku, 1);
			PlayerPrefs.Save();
		}
	}

	// Token: 0x06001761 RID: 5985 RVA: 0x00070298 File Offset: 0x0006E698
	private void OnEnable()
	{
		// Resumes the music at the position clickBack or clickPlay stored in Config.AudioTime.
		base.GetComponent<AudioSource>().time = Config.AudioTime;
		if (!base.GetComponent<AudioSource>().isPlaying && !Config.muteMusic)
		{
			base.GetComponent<AudioSource>().Play();
		}
	}

	// Token: 0x06001762 RID: 5986 RVA: 0x000702D7 File Offset: 0x0006E6D7
	private void OnApplicationPause(bool isPause)
	{
		// Keeps the global mute in force when the app returns from pause.
		if (!isPause && Config.muteAll)
		{
			AudioListener.pause = true;
		}
	}

	// Token: 0x06001763 RID: 5987 RVA: 0x000702F0 File Offset: 0x0006E6F0
	private void Update()
	{
		// Escape takes the same path as the on-screen back button.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.clickBack();
		}
		// This if/else chain handles at most one input case per frame, and the color wheel takes
		// priority over orbit dragging. A press inside the small wheel shows the color lock if
		// color is not owned; otherwise it enlarges the wheel and starts tracking.
		if (Input.GetMouseButtonDown(0) && this.guiColorPick.gameObject.activeSelf && this.guiColorPick.pixelInset.Contains(Input.mousePosition))
		{
			if (PlayerPrefs.GetInt("iap-color", 1) == 0)
			{
				this.gameobjectLockColor.SetActive(true);
			}
			else
			{
				this.colorPickActive = true;
				this.guiColorPick.pixelInset = new Rect(Screen.width - this.sizeColorPickBig - this.paddingColorPick, Screen.height - this.sizeColorPickBig - this.paddingColorPick, this.sizeColorPickBig, this.sizeColorPickBig);
				if (this.canSession)
				{
					this.changeColor(this.currentCar);
				}
			}
		}
		else if (this.colorPickActive && Input.GetMouseButtonUp(0))
		{
			// Releasing the button shrinks the wheel back to its small size.
			this.colorPickActive = false;
			this.guiColorPick.pixelInset = new Rect(Screen.width - this.sizeColorPick - this.paddingColorPick, Screen.height - this.sizeColorPick - this.paddingColorPick, this.sizeColorPick, this.sizeColorPick);
		}
		else if (this.colorPickActive)
		{
			// Takes the pointer offset from the wheel's center, clamps it inside the circle and
			// maps it to 0..1. With a half-size of 125, a pointer 200 px right of center is
			// clamped to 122.5 px, which gives 0.98, then (0.98 + 1) / 2 = 0.99, then round(0.99 ×
			// 280) = 277. The center maps to pixel 140.
			Vector2 wheelPoint = new Vector2(Input.mousePosition.x - this.guiColorPick.pixelInset.x - this.sizeColorPickBigDIV2, Input.mousePosition.y - this.guiColorPick.pixelInset.y - this.sizeColorPickBigDIV2);
			if (wheelPoint.sqrMagnitude > this.sizeColorPickBigDIV2 * this.sizeColorPickBigDIV2)
			{
				wheelPoint = wheelPoint.normalized * this.sizeColorPickBigDIV2 * 0.98f;
			}
			wheelPoint.x /= this.sizeColorPickBigDIV2;
			wheelPoint.y /= this.sizeColorPickBigDIV2;
			wheelPoint.x = (wheelPoint.x + 1f) / 2f;
			wheelPoint.y = (wheelPoint.y + 1f) / 2f;
			this.SetColor(this.txtColorPick.GetPixel(Mathf.RoundToInt(wheelPoint.x * 280f), Mathf.RoundToInt(wheelPoint.y * 280f)));
		}
		else if (Input.GetMouseButtonDown(0) && !UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject)
		{
			this.demiTourOldX = Input.mousePosition.x;
			this.demiTourOldY = Input.mousePosition.y;
			this.previousX = this.demiTourOldX;
			this.previousY = this.demiTourOldY;
			this.leftClick = true;
			this.isRetourAngleNormal = false;
		}
		else
		{
			if (Input.GetMouseButtonUp(0))
			{
				this.leftClick = false;
				this.isRetourAngleNormal = true;
			}
		}

		// While dragging, the pointer's movement since the last frame rotates the view. Horizontal
		// movement sets yaw, and vertical movement sets pitch at half rate and inverted. For
		// example, 20 px right gives +2° of yaw, and 20 px up gives -1° of pitch.
		if (this.leftClick)
		{
			float deltaX = Input.mousePosition.x - this.previousX;
			float deltaY = Input.mousePosition.y - this.previousY;
			// A previousY of 0 is treated as having no earlier sample, so that frame applies no
			// rotation.
			if (this.previousY != 0f)
			{
				this.RotateView(-deltaY * this.TOUCH_SCALE_FACTOR * 0.5f, deltaX * this.TOUCH_SCALE_FACTOR);
			}
			this.previousX = Input.mousePosition.x;
			this.previousY = Input.mousePosition.y;
		}
		// carStep 1 comes from PreviousCar, with the old car at currentCar+1; carStep 2 comes from
		// NextCar, with the old car at currentCar-1. carCountScale rises by Speed per second. The
		// old car scales as 1 - c and the new car as c - 0.5, so at c = 0.75 both are at 0.25, and
		// at a Speed of 10 the whole swap takes 0.15 s.
		if (this.carStep == 1)
		{
			this.carCountScale += Time.deltaTime * this.Speed;
			// At the end of the swap the new car snaps to full size and the old car is
			// deactivated.
			if (this.carCountScale > 1.5f)
			{
				this.carStep = 0;
				this.allCars[this.currentCar].transform.localScale = Vector3.one;
				this.allCars[this.currentCar + 1].SetActive(false);
			}
			else
			{
				this.allCars[this.currentCar].transform.localScale = new Vector3(Mathf.Clamp01(this.carCountScale - 0.5f), Mathf.Clamp01(this.carCountScale - 0.5f), Mathf.Clamp01(this.carCountScale - 0.5f));
				this.allCars[this.currentCar + 1].transform.localScale = new Vector3(Mathf.Clamp01(1f - this.carCountScale), Mathf.Clamp01(1f - this.carCountScale), Mathf.Clamp01(1f - this.carCountScale));
			}
		}
		else if (this.carStep == 2)
		{
			this.carCountScale += Time.deltaTime * this.Speed;
			if (this.carCountScale > 1.5f)
			{
				this.carStep = 0;
				this.allCars[this.currentCar].transform.localScale = Vector3.one;
				this.allCars[this.currentCar - 1].SetActive(false);
			}
			else
			{
				this.allCars[this.currentCar].transform.localScale = new Vector3(Mathf.Clamp01(this.carCountScale - 0.5f), Mathf.Clamp01(this.carCountScale - 0.5f), Mathf.Clamp01(this.carCountScale - 0.5f));
				this.allCars[this.currentCar - 1].transform.localScale = new Vector3(Mathf.Clamp01(1f - this.carCountScale), Mathf.Clamp01(1f - this.carCountScale), Mathf.Clamp01(1f - this.carCountScale));
			}
		}
		// Takes one whole second off TimeLeft each time a second of frame time builds up. Hours
		// come from TotalHours, so they can pass 24: 90061 s shows as "25 : 01 : 01".
		if (this.CalculUnlockTime)
		{
			this.tmpCountSec += Time.deltaTime;
			if (this.tmpCountSec >= 1f)
			{
				this.tmpCountSec -= 1f;
				this.TimeLeft -= 1.0;
			}
			TimeSpan timeSpan = TimeSpan.FromSeconds(this.TimeLeft);
			this.txtTimeUnlock.text = FPLocalization.Instance.NumberToLocalizedString(string.Format("{0:D2} : {1:D2} : {2:D2}", (int)timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds));
		}
	}

	// Token: 0x06001764 RID: 5988 RVA: 0x00070984 File Offset: 0x0006ED84
	public void PreviousCar()
	{
		// The click sound plays even when the press is ignored mid-swap.
		this.audioClic.Play();
		// Presses are ignored while a swap is running, so the neighbour index Update relies on
		// stays valid.
		if (this.carStep != 0)
		{
			return;
		}
		this.currentCar--;
		Debug.Log("选中飞机   " + this.currentCar);
		// At the first car the index is clamped and no animation starts.
		if (this.currentCar < 0)
		{
			this.currentCar = 0;
		}
		else
		{
			this.carStep = 1;
			this.carCountScale = 0f;
			this.allCars[this.currentCar].SetActive(true);
			this.allCars[this.currentCar].transform.localScale = Vector3.zero;
			this.allPoints[this.currentCar].sprite = this.pointOn;
			this.allPoints[this.currentCar + 1].sprite = this.pointOff;
			this.updateCarInfo();
		}
		Debug.Log("this.currentCar " + this.currentCar);
		Debug.Log("111111        " + PlayerPrefs.GetInt(this.currentCar.ToString(), 0));
		// The key "<index>" set to 1 is the per-index purchase flag written by BuyBuyCallBack.
		if (PlayerPrefs.GetInt(this.currentCar.ToString(), 0) == 1)
		{
			Debug.Log("1");
			this.updateCarInfo();
		}
	}

	// Token: 0x06001765 RID: 5989 RVA: 0x00070AE8 File Offset: 0x0006EEE8
	public void NextCar()
	{
		this.audioClic.Play();
		// Presses are ignored while a swap is running, for the same reason as in PreviousCar.
		if (this.carStep != 0)
		{
			return;
		}
		this.currentCar++;
		Debug.Log("选中飞机   " + this.currentCar);
		// At the last car the index is clamped and no animation starts.
		if (this.currentCar >= this.allCars.Count)
		{
			this.currentCar = this.allCars.Count - 1;
		}
		else
		{
			this.carStep = 2;
			this.carCountScale = 0f;
			this.allCars[this.currentCar].SetActive(true);
			this.allCars[this.currentCar].transform.localScale = Vector3.zero;
			this.allPoints[this.currentCar].sprite = this.pointOn;
			this.allPoints[this.currentCar - 1].sprite = this.pointOff;
			this.updateCarInfo();
		}
		Debug.Log("选择飞机" + this.currentCar.ToString());
		// The per-index purchase flag hides the lock for this car.
		if (PlayerPrefs.GetInt(this.currentCar.ToString(), 0) == 1)
		{
			Debug.Log("111");
			this.gameobjectLock.SetActive(false);
		}
	}

	// Token: 0x06001766 RID: 5990 RVA: 0x00070C44 File Offset: 0x0006F044
	private void updateCarInfo()
	{
		// CancelInvoke drops any delayed lock panel still pending from the previous car, so a
		// quick swipe cannot show a stale lock. Every panel is then hidden before one is chosen.
		base.CancelInvoke();
		this.CalculUnlockTime = false;
		this.gameobjectLock.SetActive(false);
		this.gameobjectLockTime.SetActive(false);
		this.gameobjectLockDate.SetActive(false);
		this.gameObjectLockMap.SetActive(false);
		CarInfo carInfo = this.allCars[this.currentCar].GetComponent<CarInfo>();
		if (carInfo.canColor)
		{
			this.guiColorPick.gameObject.SetActive(true);
		}
		else
		{
			this.guiColorPick.gameObject.SetActive(false);
		}
		this.progressAcc.Value = carInfo.Acc100;
		this.progressSpeed.Value = carInfo.Speed100;
		this.progressHand.Value = carInfo.Hand100;
		this.carName.text = FPLocalization.Instance.GetTS("heli_" + (this.currentCar + 1));
		// A StarToUnlock of exactly 6 shows a plain "6" and hides image. Any other value shows the
		// localized "or" followed by the count, with image visible.
		if (carInfo.StarToUnlock == 6)
		{
			this.txtStarU.text = "6";
			this.image.active = false;
		}
		else
		{
			this.txtStarU.text = FPLocalization.Instance.GetTS("or") + " " + FPLocalization.Instance.NumberToLocalizedString(carInfo.StarToUnlock.ToString());
			this.image.active = true;
		}
		int purchased = PlayerPrefs.GetInt("iap-" + carInfo.ID, 0);
		// Unlock checks run in a fixed order: map completion, then time, then date, then stars or
		// purchase. Only the first flag that is set applies. An unlocked car becomes the selected
		// car, with its color saved to Config and PlayerPrefs.
		if (carInfo.CompleteMapUnlock)
		{
			this.mapUnlocking = true;
			if (carInfo.mapNubmerUnlock == 1)
			{
				this.txtMapUnlock.text = FPLocalization.Instance.GetTS("map_unlock_p2");
				if (!checkCompleteLevels.map1Complete)
				{
					this.delayLockMapTrue();
				}
				else
				{
					Config.CAR = this.currentCar + 1;
					Config.COLORCAR = carInfo.MainTexture.color;
					PlayerPrefs.SetInt("car", Config.CAR);
					PlayerPrefs.SetFloat("color-r", Config.COLORCAR.r);
					PlayerPrefs.SetFloat("color-g", Config.COLORCAR.g);
					PlayerPrefs.SetFloat("color-b", Config.COLORCAR.b);
					PlayerPrefs.Save();
				}
			}
			else
			{
				this.txtMapUnlock.text = FPLocalization.Instance.GetTS("map_unlock_p3");
				if (!checkCompleteLevels.map2Complete)
				{
					this.delayLockMapTrue();
				}
				else
				{
					Config.CAR = this.currentCar + 1;
					Config.COLORCAR = carInfo.MainTexture.color;
					PlayerPrefs.SetInt("car", Config.CAR);
					PlayerPrefs.SetFloat("color-r", Config.COLORCAR.r);
					PlayerPrefs.SetFloat("color-g", Config.COLORCAR.g);
					PlayerPrefs.SetFloat("color-b", Config.COLORCAR.b);
					PlayerPrefs.Save();
				}
			}
		}
		else if (carInfo.TimeToUnlock)
		{
			// Elapsed time since first launch is compared against TimeToUnlockDay days. For a
			// 2-day lock (172800 s) with 50000 s elapsed, TimeLeft becomes 122800 and the
			// countdown starts.
			this.TimeNow = (DateTime.UtcNow - new DateTime(2010, 1, 1)).TotalSeconds;
			this.TimeLeft = this.TimeNow - this.TimeFirstLaunch;
			float unlockSeconds = carInfo.TimeToUnlockDay * 86400f;
			if (this.TimeLeft > unlockSeconds)
			{
				Config.CAR = this.currentCar + 1;
				Config.COLORCAR = carInfo.MainTexture.color;
				PlayerPrefs.SetInt("car", Config.CAR);
				PlayerPrefs.SetFloat("color-r", Config.COLORCAR.r);
				PlayerPrefs.SetFloat("color-g", Config.COLORCAR.g);
				PlayerPrefs.SetFloat("color-b", Config.COLORCAR.b);
				PlayerPrefs.Save();
			}
			else
			{
				this.TimeLeft = unlockSeconds - this.TimeLeft;
				this.CalculUnlockTime = true;
				this.tmpCountSec = 0f;
				// Lock panels appear after a 0.18 s delay. The next updateCarInfo cancels the
				// delay if it has not fired yet.
				base.Invoke("delayLockTimeTrue", 0.18f);
			}
		}
		else if (carInfo.DateToUnlock)
		{
			// A date-locked car always shows its lock here.
			base.Invoke("delayLockDateTrue", 0.18f);
		}
		else if (carInfo.StarToUnlock == 0 || purchased == 1)
		{
			Config.CAR = this.currentCar + 1;
			Config.COLORCAR = carInfo.MainTexture.color;
			PlayerPrefs.SetInt("car", Config.CAR);
			PlayerPrefs.SetFloat("color-r", Config.COLORCAR.r);
			PlayerPrefs.SetFloat("color-g", Config.COLORCAR.g);
			PlayerPrefs.SetFloat("color-b", Config.COLORCAR.b);
			PlayerPrefs.Save();
		}
		else
		{
			base.Invoke("delayLockTrue", 0.18f);
		}
		// A missing "iap-color" key counts as owned, so the color lock icon shows only when the
		// key is explicitly 0.
		if (PlayerPrefs.GetInt("iap-color", 1) == 0)
		{
			this.guiColorPickLock.gameObject.SetActive(true);
		}
		else
		{
			this.guiColorPickLock.gameObject.SetActive(false);
		}
		this.gameobjectLockColor.SetActive(false);
	}

	// Token: 0x06001767 RID: 5991 RVA: 0x000710C8 File Offset: 0x0006F4C8
	private void delayLockTrue()
	{
		// The star or purchase lock shows starUnlock and hides the map panel.
		this.gameobjectLock.SetActive(true);
		this.gameObjectLockMap.SetActive(false);
		this.starUnlock.SetActive(true);
	}

	// Token: 0x06001768 RID: 5992 RVA: 0x000710EC File Offset: 0x0006F4EC
	private void delayLockTimeTrue()
	{
		this.gameobjectLockTime.SetActive(true);
	}

	// Token: 0x06001769 RID: 5993 RVA: 0x000710FA File Offset: 0x0006F4FA
	private void delayLockDateTrue()
	{
		this.gameobjectLockDate.SetActive(true);
	}

	// Token: 0x0600176A RID: 5994 RVA: 0x00071108 File Offset: 0x0006F508
	private void delayLockMapTrue()
	{
		// The map lock reuses gameobjectLock but hides starUnlock, so the car cannot be bought
		// with stars.
		this.gameObjectLockMap.SetActive(true);
		this.starUnlock.SetActive(false);
		this.gameobjectLock.SetActive(true);
	}

	// Token: 0x0600176B RID: 5995 RVA: 0x0007112C File Offset: 0x0006F52C
	private void LateUpdate()
	{
		// When the player is not dragging, yaw drifts at 10° per second in the direction of the
		// last drag.
		if (this.isRetourAngleNormal)
		{
			this.rotateView.y = this.rotateView.y + Time.deltaTime * 10f * this.lastSens;
		}
		// LateUpdate runs after Update, so this frame's drag is already applied. The camera sits
		// at Target + rotation × backwardUp × distance and looks at Target.
		this.currentRotation = Quaternion.Euler(this.rotateView.x, this.rotateView.y, this.rotateView.z);
		this.normalCam = this.Target + this.currentRotation * this.backwardUp * this.distance;
		this.thisTransform.position = this.normalCam;
		this.thisTransform.LookAt(this.Target);
	}

	// Token: 0x0600176C RID: 5996 RVA: 0x000711E4 File Offset: 0x0006F5E4
	private void RotateView(float x, float y)
	{
		// When y is zero, lastSens keeps its previous sign.
		if (y > 0f)
		{
			this.lastSens = 1;
		}
		else if (y < 0f)
		{
			this.lastSens = -1;
		}
		this.rotateView += new Vector3(x, y, 0f);
		// Pitch is clamped between minAngle.x (-10) and minAngle.y (15), while yaw is left
		// unbounded.
		this.rotateView.x = Mathf.Clamp(this.rotateView.x, this.minAngle.x, this.minAngle.y);
	}

	// Token: 0x0600176D RID: 5997 RVA: 0x0007126C File Offset: 0x0006F66C
	public void clickBack()
	{
		// Sends the exit analytics once and ends the session for later garage loads.
		if (this.canSession)
		{
			this.exitGarage();
			GarageAnalytics.startSession = false;
		}
		// The music position is stored only while playing, so a stopped track keeps the earlier
		// stored time.
		if (base.GetComponent<AudioSource>().isPlaying)
		{
			Config.AudioTime = base.GetComponent<AudioSource>().time;
		}
		base.GetComponent<AudioSource>().Stop();
		Debug.Log("!!!!!!   " + this.currentCar);
		// If this index has the per-index purchase flag, the purchase is applied again so this car
		// is selected before the menu loads.
		if (PlayerPrefs.GetInt(this.currentCar.ToString(), 0) == 1)
		{
			CarInfo carInfo = this.allCars[this.currentCar].GetComponent<CarInfo>();
			this.retourPurchaseOK(carInfo.ID);
		}
		SceneManager.LoadScene("Menu");
	}

	// Token: 0x0600176E RID: 5998 RVA: 0x00071348 File Offset: 0x0006F748
	public void clickPlay()
	{
		// Stores the music position for OnEnable to resume from, then loads the flight scene.
		if (base.GetComponent<AudioSource>().isPlaying)
		{
			Config.AudioTime = base.GetComponent<AudioSource>().time;
		}
		base.GetComponent<AudioSource>().Stop();
		SceneManager.LoadScene("FreeFlight");
	}

	// Token: 0x0600176F RID: 5999 RVA: 0x00071378 File Offset: 0x0006F778
	public void clickBuyCar()
	{
		this.audioClic.Play();
		CarInfo carInfo = this.allCars[this.currentCar].GetComponent<CarInfo>();
		// In debug builds the purchase completes immediately; otherwise it goes through
		// myIap.Launch. The native "BuyBuy" call is made in both cases.
		if (Config.DEBUG)
		{
			this.retourPurchaseOK(carInfo.ID);
		}
		else
		{
			this.myIap.Launch(carInfo.ID);
		}
		if (this.canSession)
		{
			this.buyCarIAP(this.currentCar);
		}
		// AndroidJavaClass needs the Android player. The using blocks dispose the JNI references.
		using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				currentActivity.Call("BuyBuy");
			}
		}
	}

	// Token: 0x06001770 RID: 6000 RVA: 0x00071470 File Offset: 0x0006F870
	public void BuyBuyCallBack()
	{
		// Completes the purchase for whichever car is showing when this is called. It also writes
		// the per-index flag that PreviousCar, NextCar and clickBack check.
		Debug.Log("回调");
		CarInfo carInfo = this.allCars[this.currentCar].GetComponent<CarInfo>();
		this.retourPurchaseOK(carInfo.ID);
		PlayerPrefs.SetInt(this.currentCar.ToString(), 1);
		PlayerPrefs.Save();
	}

	// Token: 0x06001771 RID: 6001 RVA: 0x000714C4 File Offset: 0x0006F8C4
	public void clickStarCar()
	{
		this.audioClic.Play();
		// Only indices 1 to 3 can be bought with stars. For example, with 10 stars and a cost of
		// 6, 4 stars remain and are saved. Every other index goes to the native "BuyBuy" call, and
		// its index is saved as "selectNum" for BuDanOK.
		if (this.currentCar == 2 || this.currentCar == 3 || this.currentCar == 1)
		{
			CarInfo carInfo = this.allCars[this.currentCar].GetComponent<CarInfo>();
			if (Config.STARS >= carInfo.StarToUnlock)
			{
				Config.STARS -= carInfo.StarToUnlock;
				this.txtStars.text = FPLocalization.Instance.NumberToLocalizedString(Config.STARS.ToString());
				this.retourPurchaseOK(carInfo.ID);
				PlayerPrefs.SetInt("stars", Config.STARS);
				PlayerPrefs.Save();
			}
			else
			{
				Config.myToast.showToast(FPLocalization.Instance.GetTS("need_stars"));
			}
			if (this.canSession)
			{
				this.buyCar(this.currentCar);
			}
			return;
		}
		Debug.Log("  jo.Call(BuyBuy)");
		using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				currentActivity.Call("BuyBuy");
			}
		}
		PlayerPrefs.SetInt("selectNum", this.currentCar);
		Debug.Log(this.currentCar);
	}

	// Token: 0x06001772 RID: 6002 RVA: 0x00071660 File Offset: 0x0006FA60
	public void Buy()
	{
		// Asks the Android activity to run "BuyAll". BuyAllCallBack applies the result.
		using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				currentActivity.Call("BuyAll");
			}
		}
	}

	// Token: 0x06001773 RID: 6003 RVA: 0x000716B8 File Offset: 0x0006FAB8
	public void BuyAllCallBack()
	{
		// Adds 12000 stars and updates the label and the saved balance.
		Config.STARS += 12000;
		this.txtStars.text = FPLocalization.Instance.NumberToLocalizedString(Config.STARS.ToString());
		PlayerPrefs.SetInt("stars", Config.STARS);
		PlayerPrefs.Save();
	}

	// Token: 0x06001774 RID: 6004 RVA: 0x00071704 File Offset: 0x0006FB04
	public void clickUpdateGame()
	{
		// Opens this app's store page using Config.BundleID.
		this.audioClic.Play();
		Application.OpenURL("market://details?id=" + Config.BundleID);
	}

	// Token: 0x06001775 RID: 6005 RVA: 0x00071724 File Offset: 0x0006FB24
	public void retourPurchaseOK(string sku)
	{
		// The "color" sku unlocks the color wheel. Any other sku selects the current car, saves
		// its color, hides the lock and marks "iap-<sku>" as owned.
		if (sku == "color")
		{
			this.gameobjectLockColor.SetActive(false);
			this.guiColorPickLock.gameObject.SetActive(false);
			PlayerPrefs.SetInt("iap-color", 1);
			PlayerPrefs.Save();
		}
		else
		{
			Config.CAR = this.currentCar + 1;
			CarInfo carInfo = this.allCars[this.currentCar].GetComponent<CarInfo>();
			Config.COLORCAR = carInfo.MainTexture.color;
			PlayerPrefs.SetInt("car", Config.CAR);
			PlayerPrefs.SetFloat("color-r", Config.COLORCAR.r);
			PlayerPrefs.SetFloat("color-g", Config.COLORCAR.g);
			PlayerPrefs.SetFloat("color-b", Config.COLORCAR.b);
			PlayerPrefs.Save();
			this.gameobjectLock.SetActive(false);
			PlayerPrefs.SetInt("iap-" + sku, 1);
			PlayerPrefs.Save();
		}
	}

	// Token: 0x06001776 RID: 6006 RVA: 0x00071848 File Offset: 0x0006FC48
	public void SetColor(Color color)
	{
		// Applies the color to the current car's material and saves it under that car's keys. It
		// is also saved as the selected color in Config and under "color-r/g/b".
		CarInfo carInfo = this.allCars[this.currentCar].GetComponent<CarInfo>();
		carInfo.MainTexture.color = color;
		PlayerPrefs.SetFloat("color-" + carInfo.ID + "-r", color.r);
		PlayerPrefs.SetFloat("color-" + carInfo.ID + "-g", color.g);
		PlayerPrefs.SetFloat("color-" + carInfo.ID + "-b", color.b);
		Config.COLORCAR = color;
		this.colorPick = color;
		PlayerPrefs.SetFloat("color-r", color.r);
		PlayerPrefs.SetFloat("color-g", color.g);
		PlayerPrefs.SetFloat("color-b", color.b);
		PlayerPrefs.Save();
	}

	// Token: 0x0400188E RID: 6286
	public GameObject image;

	// Token: 0x0400188F RID: 6287
	public List<GameObject> allCars;

	// Token: 0x04001890 RID: 6288
	public int currentCar;

	// Token: 0x04001891 RID: 6289
	public GameObject gameobjectLock;

	// Token: 0x04001892 RID: 6290
	public GameObject gameobjectLockTime;

	// Token: 0x04001893 RID: 6291
	public GameObject gameobjectLockDate;

	// Token: 0x04001894 RID: 6292
	public GameObject gameObjectLockMap;

	/// <summary>
	/// Shown by delayLockTrue and hidden by delayLockMapTrue, so only star-locked cars offer the
	/// star purchase.
	/// </summary>
	public GameObject starUnlock;

	// Token: 0x04001895 RID: 6293
	private float Speed = 10f;

	// Token: 0x04001896 RID: 6294
	private float DistanceDefault = 5.6f;

	// Token: 0x04001897 RID: 6295
	private int AngleDefault = 12;

	// Token: 0x04001898 RID: 6296
	private Vector2 minAngle = new Vector2(-10f, 15f);

	// Token: 0x04001899 RID: 6297
	private Vector3 Target = new Vector3(0f, 0.5f, 0f);

	// Token: 0x0400189A RID: 6298
	private int carStep;

	// Token: 0x0400189B RID: 6299
	private float carCountScale;

	// Token: 0x0400189C RID: 6300
	private Vector3 rotateView = new Vector3(0f, 45f, 0f);

	// Token: 0x0400189D RID: 6301
	private float previousX;

	// Token: 0x0400189E RID: 6302
	private float previousY;

	// Token: 0x0400189F RID: 6303
	private float demiTourOldY;

	// Token: 0x040018A0 RID: 6304
	private float demiTourOldX;

	// Token: 0x040018A1 RID: 6305
	private float TOUCH_SCALE_FACTOR = 0.1f;

	// Token: 0x040018A2 RID: 6306
	private bool leftClick;

	// Token: 0x040018A3 RID: 6307
	private float distance;

	// Token: 0x040018A4 RID: 6308
	private Transform thisTransform;

	// Token: 0x040018A5 RID: 6309
	private Vector3 normalCam;

	// Token: 0x040018A6 RID: 6310
	private Quaternion currentRotation;

	// Token: 0x040018A7 RID: 6311
	private Vector3 backwardUp;

	// Token: 0x040018A8 RID: 6312
	private bool isRetourAngleNormal = true;

	// Token: 0x040018A9 RID: 6313
	private int lastSens = 1;

	// Token: 0x040018AA RID: 6314
	public Iap myIap;

	// Token: 0x040018AB RID: 6315
	public GUITexture guiColorPick;
	// Token: 0x040018AD RID: 6317
	public GUITexture guiColorPickLock;
	// Token: 0x040018AE RID: 6318
	public GameObject gameobjectLockColor;
	// Token: 0x040018AF RID: 6319
	public Texture2D txtColorPick;

	// Token: 0x040018B6 RID: 6326
	private float sizeColorPick;

	// Token: 0x040018B7 RID: 6327
	private float sizeColorPickBig;

	// Token: 0x040018B8 RID: 6328
	private float sizeColorPickBigDIV2;

	// Token: 0x040018B9 RID: 6329
	private float paddingColorPick;

	// Token: 0x040018BA RID: 6330
	public ProgressBarBehaviour progressAcc;

	// Token: 0x040018BB RID: 6331
	public ProgressBarBehaviour progressSpeed;

	// Token: 0x040018BC RID: 6332
	public ProgressBarBehaviour progressHand;

	// Token: 0x040018BD RID: 6333
	public Text carName;

	// Token: 0x040018BE RID: 6334
	public Text txtBuyPrice;
	// Token: 0x040018BF RID: 6335
	public GameObject priceBtn;
	// Token: 0x040018C0 RID: 6336
	public Text Price;
	// Token: 0x040018C1 RID: 6337
	public GameObject BuyALL;

	// Token: 0x040018C2 RID: 6338
	public Text txtStarU;

	// Token: 0x040018C3 RID: 6339
	public Text txtStars;

	// Token: 0x040018C4 RID: 6340
	public Text txtTimeUnlock;

	// Token: 0x040018C5 RID: 6341
	public Text txtMapUnlock;

	// Token: 0x040018C6 RID: 6342
	public List<Image> allPoints;

	// Token: 0x040018C7 RID: 6343
	public Sprite pointOn;

	// Token: 0x040018C8 RID: 6344
	public Sprite pointOff;

	// Token: 0x040018C9 RID: 6345
	private double TimeFirstLaunch;

	// Token: 0x040018CA RID: 6346
	private double TimeNow;

	// Token: 0x040018CB RID: 6347
	private double TimeLeft;

	// Token: 0x040018CC RID: 6348
	private bool CalculUnlockTime;

	// Token: 0x040018CD RID: 6349
	private float tmpCountSec;

	// Token: 0x040018CE RID: 6350
	private AudioSource audioClic;

	// Token: 0x040018CF RID: 6351
	public Color colorPick;

	// Token: 0x040018D0 RID: 6352
	public MeshRenderer[] bodys;

	// Token: 0x040018D1 RID: 6353
	public int[] matNumber;

	// Token: 0x040018D3 RID: 6355
	public bool canSession;

	// Token: 0x040018D4 RID: 6356
	private bool colorPickActive;

	// Token: 0x040018D5 RID: 6357
	private bool mapUnlocking;
}
