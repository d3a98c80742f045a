/*
 * Lets the player point at named parts of a model with the mouse and drag them open. In each frame
 * where the game is not paused and the cursor is visible, a ray from the first active of four
 * cameras picks a collider. If the collider's name is in obj, a localized "Open" label appears
 * near the cursor, and a left click copies that part's limits from the parallel arrays into the
 * current* fields. While currentObj is set, mouse movement shifts the part's local position or
 * rotates its parent within those limits. Releasing the button ends the grab.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenIt : MonoBehaviour
{
	/// <summary>
	/// Copied in Start from BusControl, or from Tutorial in the tutorial scene. Update checks
	/// camera0 to camera3 in order, and the first active one casts the ray.
	/// </summary>
	private GameObject camera0;

	private GameObject camera1;

	private GameObject camera2;

	private GameObject camera3;

	public Text playerText;

	public GameObject canvas;

	public GameObject currentObj;

	/// <summary>
	/// Collider names that can be grabbed. A match's index also selects the entry in every
	/// start/end array below.
	/// </summary>
	public string[] obj;

	/// <summary>
	/// Parallel to obj. If a start array is shorter than obj, that axis gets zero for the part, and
	/// a zero start value switches the axis off in Update.
	/// </summary>
	public float[] startpositionX;

	public float[] endpositionX;

	public float[] startpositionY;

	public float[] endpositionY;

	public float[] startpositionZ;

	public float[] endpositionZ;

	/// <summary>
	/// When true, the z limits are tested against the parent's z angle, unless the grabbed index
	/// equals one of the two readrotationZNOTlikeZ values. Otherwise they are tested against its y
	/// angle.
	/// </summary>
	public bool readrotationZlikeZ;

	public float[] startrotationz;

	public float[] endrotationz;

	public float[] startrotationx;

	public float[] endrotationx;

	public float[] startrotationy;

	public float[] endrotationy;

	/// <summary>
	/// Part indexes that are excluded from readrotationZlikeZ. The default of 1000 matches no index
	/// unless obj has that many entries.
	/// </summary>
	public int readrotationZNOTlikeZ = 1000;

	public int readrotationZNOTlikeZ2 = 1000;

	/// <summary>
	/// Limits of the grabbed part, filled on click and read every frame while currentObj is set.
	/// </summary>
	private float currentstartpositionX;

	private float currentendpositionX;

	private float currentstartpositionY;

	private float currentendpositionY;

	private float currentstartpositionZ;

	private float currentendpositionZ;

	private float currentstartrotationz;

	private float currentendrotationz;

	private float currentstartrotationx;

	private float currentendrotationx;

	private float currentstartrotationy;

	private float currentendrotationy;

	private Ray ray;

	private int layerMask;

	/// <summary>
	/// Index of the grabbed part, compared with readrotationZNOTlikeZ and readrotationZNOTlikeZ2.
	/// </summary>
	private int readrotationZNOTlikeZINT;

	/// <summary>
	/// Counts down in seconds, so the language preference is re-read about once per second instead
	/// of every frame.
	/// </summary>
	private float prefsOptionsUpdateTimer;

	private string actualLanguage;

	private void Start()
	{
		// The camera references come from a different component depending on the loaded scene.
		// Update needs all four to be non-null.
		if (Application.loadedLevelName != "tutorial")
		{
			camera0 = GetComponent<BusControl>().camera0;
			camera1 = GetComponent<BusControl>().camera1;
			camera2 = GetComponent<BusControl>().camera2;
			camera3 = GetComponent<BusControl>().camera3;
		}
		else
		{
			camera0 = GetComponent<Tutorial>().camera0;
			camera1 = GetComponent<Tutorial>().camera1;
			camera2 = GetComponent<Tutorial>().camera2;
			camera3 = GetComponent<Tutorial>().camera3;
		}
		// Bit 0 only, until Update sets a mask for the active camera.
		layerMask = 1;
	}

	private void Update()
	{
		// The label is hidden every frame and shown again only while the ray hits a listed part,
		// so it also stays hidden while paused.
		canvas.SetActive(false);
		if (Time.timeScale == 0f)
		{
			return;
		}
		// The timer starts at zero, so the first unpaused frame reads the language.
		if (prefsOptionsUpdateTimer <= 0f)
		{
			actualLanguage = FileBasedPrefs.GetString("language", "");
			prefsOptionsUpdateTimer = 1f;
		}
		else
		{
			prefsOptionsUpdateTimer -= Time.deltaTime;
		}
		if (Cursor.visible)
		{
			// If no camera is active, the ray from an earlier frame is reused.
			if (camera0.active)
			{
				// -5 equals ~4, which is every layer except bit 2. The other cameras also clear
				// the Bus layer bit, so their rays pass through colliders on that layer.
				layerMask = -5;
				ray = camera0.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			}
			else if (camera1.active)
			{
				layerMask = 4;
				layerMask |= 1 << LayerMask.NameToLayer("Bus");
				layerMask = ~layerMask;
				ray = camera1.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			}
			else if (camera2.active)
			{
				layerMask = 4;
				layerMask |= 1 << LayerMask.NameToLayer("Bus");
				layerMask = ~layerMask;
				ray = camera2.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			}
			else if (camera3.active)
			{
				layerMask = 4;
				layerMask |= 1 << LayerMask.NameToLayer("Bus");
				layerMask = ~layerMask;
				ray = camera3.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			}
			Debug.DrawRay(ray.origin, ray.direction * 30f, Color.blue);
			RaycastHit hitInfo;
			// Only hits within 30 units count, and only on layers left set in layerMask.
			if (Physics.Raycast(ray, out hitInfo, 30f, layerMask))
			{
				// Places the label in screen space, 15 pixels above the cursor.
				playerText.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y + 15f);
				int partIndex = 0;
				// The first entry in obj whose name matches is used.
				while (partIndex < obj.Length)
				{
					if (hitInfo.collider.name == obj[partIndex])
					{
						canvas.SetActive(true);
						// If the language matches none of these codes, the label keeps whatever
						// text it had before.
						if (actualLanguage == "ru")
						{
							playerText.text = "\u041e\u0442\u043a\u0440\u044b\u0442\u044c";
						}
						if (actualLanguage == "en")
						{
							playerText.text = "Open";
						}
						if (actualLanguage == "br")
						{
							playerText.text = "Aberto";
						}
						if (actualLanguage == "de")
						{
							playerText.text = "Öffnen";
						}
						if (actualLanguage == "es")
						{
							playerText.text = "Abrir";
						}
						if (actualLanguage == "fr")
						{
							playerText.text = "Ouvrez le";
						}
						if (actualLanguage == "ko")
						{
							playerText.text = "여닫기";
						}
						if (actualLanguage == "it")
						{
							playerText.text = "Aperto";
						}
						if (actualLanguage == "cz")
						{
							playerText.text = "Otevřít";
						}
						if (actualLanguage == "tr")
						{
							playerText.text = "Açık";
						}
						if (actualLanguage == "cn")
						{
							playerText.text = "打开";
						}
						if (actualLanguage == "ro")
						{
							playerText.text = "Deschis";
						}
						if (actualLanguage == "pl")
						{
							playerText.text = "Otworzyć";
						}
						// Without a click in this frame, only the label is shown and any current
						// grab is unchanged.
						if (!Input.GetMouseButtonDown(0))
						{
							break;
						}
						// The part stays grabbed until the button is released, even if the cursor
						// moves off it.
						currentObj = hitInfo.collider.gameObject;
						if (startpositionX.Length > partIndex)
						{
							currentstartpositionX = startpositionX[partIndex];
							currentendpositionX = endpositionX[partIndex];
						}
						else
						{
							currentstartpositionX = 0f;
							currentendpositionX = 0f;
						}
						if (startpositionY.Length > partIndex)
						{
							currentstartpositionY = startpositionY[partIndex];
							currentendpositionY = endpositionY[partIndex];
						}
						else
						{
							currentstartpositionY = 0f;
							currentendpositionY = 0f;
						}
						if (startpositionZ.Length > partIndex)
						{
							currentstartpositionZ = startpositionZ[partIndex];
							currentendpositionZ = endpositionZ[partIndex];
						}
						else
						{
							currentstartpositionZ = 0f;
							currentendpositionZ = 0f;
						}
						if (startrotationz.Length > partIndex)
						{
							currentstartrotationz = startrotationz[partIndex];
							currentendrotationz = endrotationz[partIndex];
						}
						else
						{
							currentstartrotationz = 0f;
							currentendrotationz = 0f;
						}
						if (startrotationx.Length > partIndex)
						{
							currentstartrotationx = startrotationx[partIndex];
							currentendrotationx = endrotationx[partIndex];
						}
						else
						{
							currentstartrotationx = 0f;
							currentendrotationx = 0f;
						}
						if (startrotationy.Length > partIndex)
						{
							currentstartrotationy = startrotationy[partIndex];
							currentendrotationy = endrotationy[partIndex];
						}
						else
						{
							currentstartrotationy = 0f;
							currentendrotationy = 0f;
						}
						// Saved so the readrotationZlikeZ exclusions can be checked while
						// dragging.
						readrotationZNOTlikeZINT = partIndex;
						break;
					}
					partIndex++;
				}
			}
		}
		if (currentObj)
		{
			// The step is Mouse X divided by 3 and is applied only if the result lies strictly
			// between end and start. For example, with start 0.5, end -0.5, x at 0.2 and Mouse X
			// 0.6, the result is 0.4, so it is applied. A step that would leave the range is
			// skipped entirely rather than clamped.
			if (currentstartpositionX != 0f && currentObj.transform.localPosition.x + Input.GetAxis("Mouse X") / 3f < currentstartpositionX && currentObj.transform.localPosition.x + Input.GetAxis("Mouse X") / 3f > currentendpositionX)
			{
				currentObj.transform.localPosition = new Vector3(currentObj.transform.localPosition.x + Input.GetAxis("Mouse X") / 3f, currentObj.transform.localPosition.y, currentObj.transform.localPosition.z);
			}
			if (currentstartpositionY != 0f && currentObj.transform.localPosition.y + Input.GetAxis("Mouse X") / 3f < currentstartpositionY && currentObj.transform.localPosition.y + Input.GetAxis("Mouse X") / 3f > currentendpositionY)
			{
				currentObj.transform.localPosition = new Vector3(currentObj.transform.localPosition.x, currentObj.transform.localPosition.y + Input.GetAxis("Mouse X") / 3f, currentObj.transform.localPosition.z);
			}
			if (currentstartpositionZ != 0f && currentObj.transform.localPosition.z + Input.GetAxis("Mouse X") / 3f < currentstartpositionZ && currentObj.transform.localPosition.z + Input.GetAxis("Mouse X") / 3f > currentendpositionZ)
			{
				currentObj.transform.localPosition = new Vector3(currentObj.transform.localPosition.x, currentObj.transform.localPosition.y, currentObj.transform.localPosition.z + Input.GetAxis("Mouse X") / 3f);
			}
			// Each rotation step is Mouse X plus Mouse Y, in degrees, checked inclusively against
			// the limits. localEulerAngles reports angles in 0–360, so the limits must use that
			// range with start at or above end.
			if (readrotationZlikeZ && readrotationZNOTlikeZ != readrotationZNOTlikeZINT && readrotationZNOTlikeZ2 != readrotationZNOTlikeZINT)
			{
				if (currentstartrotationz != 0f && currentObj.transform.parent.localEulerAngles.z + Input.GetAxis("Mouse X") + Input.GetAxis("Mouse Y") <= currentstartrotationz && currentObj.transform.parent.localEulerAngles.z + Input.GetAxis("Mouse X") + Input.GetAxis("Mouse Y") >= currentendrotationz)
				{
					currentObj.transform.parent.Rotate(0f, 0f, Input.GetAxis("Mouse X") + Input.GetAxis("Mouse Y"));
				}
			}
			else if (currentstartrotationz != 0f && currentObj.transform.parent.localEulerAngles.y + Input.GetAxis("Mouse X") + Input.GetAxis("Mouse Y") <= currentstartrotationz && currentObj.transform.parent.localEulerAngles.y + Input.GetAxis("Mouse X") + Input.GetAxis("Mouse Y") >= currentendrotationz)
			{
				currentObj.transform.parent.Rotate(0f, 0f, Input.GetAxis("Mouse X") + Input.GetAxis("Mouse Y"));
			}
			// Turns the parent about x when the x angle stays inside the x limits.
			if (currentstartrotationx != 0f && currentObj.transform.parent.localEulerAngles.x + Input.GetAxis("Mouse X") + Input.GetAxis("Mouse Y") <= currentstartrotationx && currentObj.transform.parent.localEulerAngles.x + Input.GetAxis("Mouse X") + Input.GetAxis("Mouse Y") >= currentendrotationx)
			{
				currentObj.transform.parent.Rotate(Input.GetAxis("Mouse X") + Input.GetAxis("Mouse Y"), 0f, 0f);
			}
			if (currentstartrotationy != 0f && currentObj.transform.parent.localEulerAngles.y + Input.GetAxis("Mouse X") + Input.GetAxis("Mouse Y") <= currentstartrotationy && currentObj.transform.parent.localEulerAngles.y + Input.GetAxis("Mouse X") + Input.GetAxis("Mouse Y") >= currentendrotationy)
			{
				currentObj.transform.parent.Rotate(0f, Input.GetAxis("Mouse X") + Input.GetAxis("Mouse Y"), 0f);
			}
			// Parts with these three names get an extra z-angle check and turn, in addition to the
			// z rotation above.
			if (currentObj.name == "Luk_1" || currentObj.name == "Luk_2" || currentObj.name == "Luk_3")
			{
				if (currentstartrotationz != 0f && currentObj.transform.parent.localEulerAngles.z + Input.GetAxis("Mouse X") + Input.GetAxis("Mouse Y") <= currentstartrotationz && currentObj.transform.parent.localEulerAngles.z + Input.GetAxis("Mouse X") + Input.GetAxis("Mouse Y") >= currentendrotationz)
				{
					currentObj.transform.parent.Rotate(0f, 0f, Input.GetAxis("Mouse X") + Input.GetAxis("Mouse Y"));
				}
			}
		}
		// Ends the grab. Clearing currentObj stops the movement block, and the z and rotation
		// limits return to zero until the next click.
		if (Input.GetMouseButtonUp(0))
		{
			currentObj = null;
			currentstartpositionZ = 0f;
			currentendpositionZ = 0f;
			currentstartrotationz = 0f;
			currentendrotationz = 0f;
			currentstartrotationx = 0f;
			currentendrotationx = 0f;
			currentstartrotationy = 0f;
			currentendrotationy = 0f;
		}
	}
}
