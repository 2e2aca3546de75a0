/*
 * A fire spot the player puts out by dumping water over it. While an object on layer 14 is inside
 * the trigger and the parent CanadairMain reports isVidange, isLife drains from 1 to 0 over
 * timeToExtinguish seconds. At zero, both particle effects stop, the main object's sound plays and
 * the ColFire child is disabled.
 */
using UnityEngine;

// Token: 0x020002E6 RID: 742
public class CanadairFire : MonoBehaviour
{
	// Token: 0x06001AD4 RID: 6868 RVA: 0x0008EEBA File Offset: 0x0008D2BA
	private void Awake()
	{
		// Expects CanadairMain two parents up and a child named ColFire.
		this.myMain = base.transform.parent.parent.GetComponent<CanadairMain>();
		this.isPlayerIn = false;
		this.colfire = base.transform.Find("ColFire").gameObject;
	}

	// Token: 0x06001AD5 RID: 6869 RVA: 0x0008EEFC File Offset: 0x0008D2FC
	private void Start()
	{
		this.isLife = 1f;
	}

	// Token: 0x06001AD6 RID: 6870 RVA: 0x0008EF0C File Offset: 0x0008D30C
	private void Update()
	{
		if (this.isPlayerIn && this.isLife > 0f && this.myMain.isVidange)
		{
			// Draining takes 2.6 s of continuous dumping. At 60 fps each frame removes about
			// 0.0064.
			this.isLife -= Time.deltaTime / this.timeToExtinguish;
			this.Extinguish();
		}
	}

	// Token: 0x06001AD7 RID: 6871 RVA: 0x0008EF58 File Offset: 0x0008D358
	private void Extinguish()
	{
		// Acts only at zero. Clearing isPlayerIn, together with isLife at or below 0, stops any
		// further draining.
		if (this.isLife <= 0f)
		{
			this.effect1.emit = false;
			this.effect2.emit = false;
			this.myMain.GetComponent<AudioSource>().Play();
			this.colfire.SetActive(false);
			this.isPlayerIn = false;
		}
	}

	// Token: 0x06001AD8 RID: 6872 RVA: 0x0008EFB8 File Offset: 0x0008D3B8
	private void OnTriggerEnter(Collider other)
	{
		// Entering the trigger has no effect once the fire is out.
		if (other.gameObject.layer == 14 && this.isLife > 0f)
		{
			this.isPlayerIn = true;
		}
	}

	// Token: 0x06001AD9 RID: 6873 RVA: 0x0008EFDC File Offset: 0x0008D3DC
	private void OnTriggerExit(Collider other)
	{
		// Leaving the trigger pauses progress. isLife is kept, so re-entering resumes from where
		// it stopped.
		if (other.gameObject.layer == 14)
		{
			this.isPlayerIn = false;
		}
	}

	// Token: 0x04001F54 RID: 8020
	public ParticleEmitter effect1;

	// Token: 0x04001F55 RID: 8021
	public ParticleEmitter effect2;

	// Token: 0x04001F56 RID: 8022
	private CanadairMain myMain;

	// Token: 0x04001F57 RID: 8023
	public bool isPlayerIn;

	// Token: 0x04001F58 RID: 8024
	private GameObject colfire;

	// Token: 0x04001F59 RID: 8025
	public float isLife = 1f;

	// Token: 0x04001F5A RID: 8026
	private float timeToExtinguish = 2.6f;
}
