/*
 * Drives the tutorial bus's engine, gearbox, tachometer, dashboard buttons and doors. HandleRPM
 * turns gear, speed, throttle and clutch state into curRpm. HandleTahometr swings the needle
 * toward an angle proportional to curRpm / maxRpm. HandleGears either shifts automatically or
 * applies manual gear and clutch input, stalling the engine through StopEngine when the driver
 * misuses them. These methods share zaveden (engine running), gear, lastGear and curRpm, and they
 * write VehicleController's maxSpeedForward and maxDriveForce; the gears array is zero-based while
 * gear counts from 1, so the active band is gears[gear - 1].
 */
using System.Collections;
using EVP;
using UnityEngine;

public partial class Tutorial : MonoBehaviour
{
    /// <summary>
    /// Needle z angle, in degrees, reached when curRpm equals maxRpm.
    /// </summary>
    public float tahometerMaxAngle = 100f;
    /// <summary>
    /// Divides the 10 in the in-gear climb rate, so doubling it doubles how fast revs rise once
    /// speed passes the next gear's minSpeed.
    /// </summary>
    public float accelerateRpm = 1f;
    /// <summary>
    /// Idle floor: the rpm when running in neutral and the low end of every forward band.
    /// </summary>
    public float neutralRpm = 600f;
    /// <summary>
    /// Rpm at the top of a gear's band while speed is still below the next gear's minSpeed.
    /// </summary>
    public float gearUpRpm = 1500f;
    public float maxRpm = 6000f;

    /// <summary>
    /// Tilts the scene object named "Knopka" + numberOfButton by one step on the axis picked by
    /// knopkiRotation: 0 turns x by 20 degrees, 1 turns y by 40 and 2 turns z by 40. OnOff true
    /// subtracts the step and false adds it; any other knopkiRotation leaves the button unmoved.
    /// The object is looked up by name on every access, so it must exist in the scene.
    /// </summary>
    private void Buttons(bool OnOff, string numberOfButton)
    {
        if (!OnOff)
        {
            if (this.knopkiRotation == 0)
            {
                GameObject.Find("Knopka" + numberOfButton).transform.localRotation = Quaternion.Euler(GameObject.Find("Knopka" + numberOfButton).transform.localEulerAngles.x + 20f, GameObject.Find("Knopka" + numberOfButton).transform.localEulerAngles.y, GameObject.Find("Knopka" + numberOfButton).transform.localEulerAngles.z);
            }
            if (this.knopkiRotation == 1)
            {
                GameObject.Find("Knopka" + numberOfButton).transform.localRotation = Quaternion.Euler(GameObject.Find("Knopka" + numberOfButton).transform.localEulerAngles.x, GameObject.Find("Knopka" + numberOfButton).transform.localEulerAngles.y + 40f, GameObject.Find("Knopka" + numberOfButton).transform.localEulerAngles.z);
            }
            if (this.knopkiRotation == 2)
            {
                GameObject.Find("Knopka" + numberOfButton).transform.localRotation = Quaternion.Euler(GameObject.Find("Knopka" + numberOfButton).transform.localEulerAngles.x, GameObject.Find("Knopka" + numberOfButton).transform.localEulerAngles.y, GameObject.Find("Knopka" + numberOfButton).transform.localEulerAngles.z + 40f);
                return;
            }
        }
        else
        {
            if (this.knopkiRotation == 0)
            {
                GameObject.Find("Knopka" + numberOfButton).transform.localRotation = Quaternion.Euler(GameObject.Find("Knopka" + numberOfButton).transform.localEulerAngles.x - 20f, GameObject.Find("Knopka" + numberOfButton).transform.localEulerAngles.y, GameObject.Find("Knopka" + numberOfButton).transform.localEulerAngles.z);
            }
            if (this.knopkiRotation == 1)
            {
                GameObject.Find("Knopka" + numberOfButton).transform.localRotation = Quaternion.Euler(GameObject.Find("Knopka" + numberOfButton).transform.localEulerAngles.x, GameObject.Find("Knopka" + numberOfButton).transform.localEulerAngles.y - 40f, GameObject.Find("Knopka" + numberOfButton).transform.localEulerAngles.z);
            }
            if (this.knopkiRotation == 2)
            {
                GameObject.Find("Knopka" + numberOfButton).transform.localRotation = Quaternion.Euler(GameObject.Find("Knopka" + numberOfButton).transform.localEulerAngles.x, GameObject.Find("Knopka" + numberOfButton).transform.localEulerAngles.y, GameObject.Find("Knopka" + numberOfButton).transform.localEulerAngles.z - 40f);
            }
        }
    }

    private void HandleRPM()
	{
		// While the engine runs, curRpm comes either from the drivetrain (clutch released, or
		// automatic) or from free revving with the clutch down; with the engine off it is forced
		// to 0.
		if (this.zaveden)
		{
			if (!InputSystem.BusInput.isClutchActive||this.automatic)
			{
				if (this.gear == 0)
				{
					// In neutral, throttle raises rpm by maxRpm / throttle per second, so with
					// maxRpm 6000 a 0.5 press adds 12000 per second and a full press 6000.
					// Automatic never takes this branch, so its neutral rpm falls back to idle.
					if ((double)this.VehicleController.throttleInput > 0.0 && !this.automatic)
					{
						this.curRpm += this.maxRpm / (1f*VehicleController.throttleInput) * Time.deltaTime;
					}
                    else
						this.curRpm -= this.maxRpm * Time.deltaTime;
					this.curRpm = Mathf.Clamp(this.curRpm,this.neutralRpm,this.maxRpm);
				}
				// Forward gear while rolling forward; each case below maps speed within gears[gear
				// - 1], the current gear's band.
				if (this.gear > 0 && this.VehicleController.speed > 0f)
				{
					if (this.VehicleController.speed >= this.gears[this.gear - 1].minSpeed)
					{
						if (this.gear < this.gears.Length)
						{
							// Below the next gear's minSpeed, rpm follows speed linearly from
							// neutralRpm to gearUpRpm across the current band: band 0 to 20 at
							// speed 10 gives t 0.5, and with defaults 600 and 1500 that is 1050
							// rpm.
							if (this.VehicleController.speed <= this.gears[this.gear].minSpeed)
							{
								float t = Mathf.InverseLerp(this.gears[this.gear - 1].minSpeed, this.gears[this.gear - 1].maxSpeed, this.VehicleController.speed);
								this.curRpm = Mathf.Lerp(this.neutralRpm, this.gearUpRpm, t);
							}
							else
							{
								// Once speed reaches the overlap with the next gear, rpm
								// integrates throttle instead: the rate is maxRpm * accelerateRpm
								// / (10 * throttle), 600 per second at full throttle with the
								// defaults. Off throttle it falls by maxRpm per second.
								if ((double)this.VehicleController.throttleInput > 0.0)
								{
									this.curRpm += this.maxRpm / (10f / accelerateRpm * this.VehicleController.throttleInput) * Time.deltaTime;
								}
								else
									this.curRpm -= this.maxRpm/1 * Time.deltaTime;
								float t = Mathf.InverseLerp(this.gears[this.gear - 1].minSpeed, this.gears[this.gear - 1].maxSpeed, this.VehicleController.speed);
								// The floor still tracks speed through the band, so lifting off
								// cannot drop rpm below what the speed implies.
								this.curRpm = Mathf.Clamp(curRpm, Mathf.Lerp(this.neutralRpm, gearUpRpm, t), maxRpm);
							}
							// lastGear above gear means a downshift since the last pass through
							// this branch. If speed still exceeds the lower gear's max and
							// gears[gear].minSpeed lies below that max, the clamped t is 1 and rpm
							// becomes maxRpm.
							if (this.lastGear > gear && this.VehicleController.speed > gears[gear - 1].maxSpeed)
							{
								float t = Mathf.InverseLerp(this.gears[this.gear].minSpeed, this.gears[this.gear - 1].maxSpeed, this.VehicleController.speed);
								this.curRpm = Mathf.Lerp(this.neutralRpm, this.maxRpm, t);
							}
           }
                        else
                        {
                            // Top gear has no next band, so rpm spans idle to maxRpm across its
                            // whole band.
                            float t = Mathf.InverseLerp(this.gears[this.gear - 1].minSpeed, this.gears[this.gear - 1].maxSpeed, this.VehicleController.speed);
                            this.curRpm = Mathf.Lerp(this.neutralRpm, this.maxRpm, t);
                        }
                    }
                    else
                    {
                        // Below the band's minSpeed, rpm drops from neutralRpm toward 0 as speed
                        // approaches 0. Only the manual clamp at the end lets these sub-idle
                        // values stand.
                        float t = Mathf.InverseLerp(0f, this.gears[this.gear - 1].minSpeed, VehicleController.speed);
                        this.curRpm = Mathf.Lerp(0f, this.neutralRpm, t);
                    }
                }
				if (this.gear < 0)
				{
					// Reverse maps |speed| over 0..maxSpeedReverse to idle..maxRpm.
					float t = Mathf.InverseLerp(0f, this.VehicleController.maxSpeedReverse, Mathf.Abs(this.VehicleController.speed));
					this.curRpm = Mathf.Lerp(this.neutralRpm, this.maxRpm, t);
				}
				// lastGear is updated only here, so a shift made with the clutch down is compared
				// on the first update after release.
				this.lastGear = this.gear;
			}
			else
			{
				if ((double)this.VehicleController.throttleInput > 0.0)
				{
					// With the clutch down the engine revs freely at maxRpm * throttle * 10 per
					// second: with maxRpm 6000, a 0.5 press climbs 30000 per second.
					this.curRpm += this.maxRpm / (1f*(1/(this.VehicleController.throttleInput*10f))) * Time.deltaTime;
				}
				else
					this.curRpm -= this.maxRpm * Time.deltaTime;
                this.curRpm = Mathf.Clamp(this.curRpm, this.neutralRpm, this.maxRpm);
			}
			// Automatic keeps idle as the floor; manual allows rpm down to 0.
			if (this.automatic)
			{
				this.curRpm = Mathf.Clamp(this.curRpm, this.neutralRpm, this.maxRpm);
                return;
			}
            this.curRpm = Mathf.Clamp(this.curRpm, 0.0f, this.maxRpm);
            return;
		}
        // Engine off: rpm is zeroed, and the write is skipped when it already is 0.
        if ((double)this.curRpm == 0.0)
			return;
        this.curRpm = 0.0f;
    }

    private void HandleTahometr()
	{
		// Without a needle object there is nothing to drive.
		if (!tahometer)
			return;
        if (this.zaveden)
        {
            float t = this.curRpm / this.maxRpm;
            float zAngle = 0.0f;
            // Target angle is the start angle plus (tahometerMaxAngle - start) * curRpm / maxRpm:
            // start 0, max 100 and 3000 of 6000 rpm give 50 degrees.
            zAngle = TahometerStartRotation.eulerAngles.z + (this.tahometerMaxAngle - this.TahometerStartRotation.eulerAngles.z) * t;
            // The step is zAngle / 0.3 per second, so a needle at 0 reaches its target in about
            // 0.3 s, and higher targets move faster.
            this.tahometerRotate = Mathf.MoveTowards(this.tahometerRotate, zAngle, Time.deltaTime * zAngle / 0.3f);
            Vector3 localEulerAngles = this.tahometer.transform.localEulerAngles;
            localEulerAngles.z = this.tahometerRotate;
            this.tahometer.transform.localEulerAngles = localEulerAngles;
        }
        else
        {
            // Engine off snaps the needle back and resets tahometerRotate, so the next start
            // sweeps up from the rest angle.
            this.tahometerRotate = this.TahometerStartRotation.eulerAngles.z;
            this.tahometer.transform.localRotation = this.TahometerStartRotation;
        }
	}
    private void HandleGears()
	{
		// Restoring the forward cap to the top gear's maxSpeed first undoes any limit WrongGear
		// set on an earlier call.
		this.VehicleController.maxSpeedForward = this.gears[this.gears.Length - 1].maxSpeed;
		if (this.automatic)
		{
			// Automatic: throttle in neutral engages first gear.
			if ((double)this.VehicleController.throttleInput > 0.0 && this.gear == 0)
				this.gear = 1;
			if (this.gear > 0)
			{
				// The upshift point is next.minSpeed + (current.maxSpeed - next.minSpeed) / 1.75:
				// a first band ending at 20 and a second starting at 10 shift at about 15.7.
				if (this.gear < this.gears.Length && (double)this.VehicleController.speed > (double)this.gears[this.gear].minSpeed + ((double)this.gears[this.gear - 1].maxSpeed - (double)this.gears[this.gear].minSpeed) / 1.75)
					++this.gear;
				// From first gear, the else branch returns to neutral once speed is under 0.3 with
				// no throttle.
				if (this.gear > 1)
				{
					// Downshift when speed falls below current.minSpeed minus the overlap with the
					// previous band: second gear starting at 10 with first ending at 12 drops at
					// 8.
					if ((double)this.VehicleController.speed < gears[gear - 1].minSpeed - ((double)gears[gear - 2].maxSpeed - gears[gear - 1].minSpeed))
						--gear;
				}
                else if ((double)this.VehicleController.speed < 0.300000011920929 && (double)this.VehicleController.throttleInput <= 0.0)
					this.gear = 0;
			}
			// Reverse input overrides the choices above; releasing it while in reverse selects
			// neutral.
			if (this.vehicleStandardInput.reverse)
			{
				this.gear = -1;
			}
			else if (this.gear == -1)
				this.gear = 0;
		}
		else
		{
			// Manual: drive force is restored on each call and zeroed again at the end when in
			// neutral or with the clutch down.
			this.VehicleController.maxDriveForce = (float) this.maxDriveForce;
			if (InputSystem.BusInput.isAnyGearInputActive)
				this.ChangeGear(InputSystem.BusInput.activeGear);
			if (this.zaveden)
			{
				// Selecting a gear without the clutch while running stalls the engine.
				if (!InputSystem.BusInput.isClutchActive && InputSystem.BusInput.isAnyGearInputActive)
                    this.StopEngine();
				// Sitting in reverse while moving forward faster than 1 also stalls it.
				if ((double)this.VehicleController.speed > 1.0 && this.gear == -1)
					this.StopEngine();
			}
			if (!InputSystem.BusInput.isClutchActive)
			{
				if (this.gear > 0 && this.gear <= this.gears.Length)
				{
					// The index is unused; every pass tests the same gear, so the loop stops after
					// one pass and WrongGear runs at most once per frame.
					for (int index = 1; index <= this.gears.Length; ++index)
					{
						if (this.VehicleController.speed > this.gears[this.gear - 1].maxSpeed)
							this.WrongGear(this.gears[this.gear - 1].maxSpeed, true);
						if (this.VehicleController.speed < this.gears[this.gear - 1].minSpeed)
							this.WrongGear(this.gears[this.gear - 1].minSpeed, false);
						break;
					}
				}
				// Stall rules while running: stopped (speed at most 0.1) in gear 2 or higher, or
				// in first without throttle; in reverse with no throttle unless rolling backward
				// faster than 0.1; throttle in first while rolling back past 0.2 or with ruchnik
				// set; throttle in reverse while rolling forward past 0.2 or with ruchnik set.
				if (this.zaveden && ((double)this.VehicleController.speed <= 0.1 && this.gear > 0 && (this.gear != 1 && this.gear != -1 || !((double)this.VehicleController.throttleInput > 0.0)) || ((double)this.VehicleController.speed >= -0.1 && this.gear == -1 && (double)this.VehicleController.throttleInput == 0.0 || ((double)this.VehicleController.throttleInput > 0.0 && this.gear == 1 && ((double)this.VehicleController.speed <= -0.2 || this.vehicleStandardInput.ruchnik) || (double)this.VehicleController.throttleInput > 0.0 && this.gear == -1 && ((double)this.VehicleController.speed >= 0.2 || this.vehicleStandardInput.ruchnik)))))
					this.StopEngine();
			}
			if (this.gear == 0 || InputSystem.BusInput.isClutchActive)
				this.VehicleController.maxDriveForce = 0.0f;
		}
	}

	/// <summary>
	/// Plays the shutdown sound, raises DvigVukl, marks the engine off, mutes busAudio and removes
	/// drive force.
	/// </summary>
	public void StopEngine()
	{
		DrigVuklSound.GetComponent<AudioSource>().Play();
        this.DvigVukl = true;
		this.zaveden = false;
		this.busAudio.enabled = false;
		VehicleController.maxDriveForce = 0.0f;
	}
	/// <summary>
	/// Steps door i between its opening and closing animation objects. normalizedTime * length
	/// &gt;= length (normalizedTime at least 1 for a clip of positive length) serves as "animation
	/// finished". door[i] true records that the closing object was started; i is checked only
	/// against door.Length, so doorOpen and doorClose must be at least as long.
	/// </summary>
	private void Doors(int i)
	{
		if (door.Length>i)
		{
			// Clearing door[i] re-arms the opening branch below.
			if ((double) this.doorClose[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime * (double) this.doorClose[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length >= (double) this.doorClose[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length)
			{
				if ((double) this.doorOpen[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime * (double) this.doorOpen[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length >= (double) this.doorOpen[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length)
					this.door[i] = false;
			}
			// When the opening animation has finished, the closing object replaces it and plays
			// from the start with its sound.
			if (this.doorOpen[i] && this.doorOpen[i].active && (double) this.doorOpen[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime * (double) this.doorOpen[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length >= (double) this.doorOpen[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length)
			{
				this.doorClose[i].SetActive(true);
				this.doorClose[i].GetComponent<Animator>().Play("New AnimationNaoborot", 0, 0.0f);
				this.doorClose[i].GetComponent<AudioSource>().Play();
				this.doorOpen[i].SetActive(false);
				this.door[i] = true;
			}
			// When the closing animation has finished and door[i] is clear, the opening object
			// takes over.
			if (!this.door[i] && doorClose[i].active && (double) this.doorClose[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime * (double) this.doorClose[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length >= (double) this.doorClose[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length)
			{
				this.doorOpen[i].SetActive(true);
				this.doorOpen[i].GetComponent<Animator>().Play("New Animation", 0, 0.0f);
				this.doorOpen[i].GetComponent<AudioSource>().Play();
				this.doorClose[i].SetActive(false);
			}
		}
	}
	private void ChangeGear(int newGear)
	{
		// Reselecting the current gear does nothing; only a real change plays the shift sound.
		if (newGear == this.gear)
			return;
        this.peredachaSound.GetComponent<AudioSource>().Play();
		this.gear = newGear;
	}

	/// <summary>
	/// Same shutdown as StopEngine except that DvigVukl is left untouched.
	/// </summary>
	private void Zagloch()
	{
        this.DrigVuklSound.GetComponent<AudioSource>().Play();
        this.zaveden = false;
		this.busAudio.enabled = false;
		VehicleController.maxDriveForce = 0.0f;
	}

	private void WrongGear(float GearSpeed, bool isMore)
	{
		// Over the band's max, maxSpeedForward is divided by ten times the overspeed: 0.5 over
		// cuts it to a fifth, while less than 0.1 over raises it. Under the band's min the cap
		// drops to 5. HandleGears restores the cap on its next call.
		if (isMore)
		{
			VehicleController.maxSpeedForward = VehicleController.maxSpeedForward / ((VehicleController.speed - GearSpeed) * 10f);
		}
		else
			VehicleController.maxSpeedForward = 5f;
	}

	private void Loading(string levelName)
	{
        Cursor.visible = false;
        // Disabling this component stops its updates while LoadScreen fakes loading levelName.
        this.gameObject.GetComponent<Tutorial>().enabled = false;
        LoadScreen.Instance.FakeLoading(levelName);
	}

	/// <summary>
	/// Coroutine: it must be started with StartCoroutine, and it calls NextStep after time seconds
	/// of scaled time.
	/// </summary>
	private IEnumerator TimerForSteps(float time)
	{
		yield return new WaitForSeconds(time);
		NextStep();
	}
}
