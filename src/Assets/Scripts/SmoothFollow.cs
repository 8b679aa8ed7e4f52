/*
 * Moves the attached object, typically a camera, around a target each frame, using integer
 * PlayerPrefs keys as shared switches. Awake sets "Vehicle" to 1 and Start resets the other keys,
 * so at first the camera follows followpoints[0] with view preset 2. Each Update picks the target,
 * sets distance, height and side from the "cam" preset, then eases the yaw and height toward the
 * wanted values. Values written to these keys outside this class take effect on the next frame.
 */
using System;
using UnityEngine;

[Serializable]
public partial class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public GameObject[] followpoints;
	/// <summary>
	/// side is added to the target's yaw, so it sets which side of the target the camera views
	/// from; the two damping values are multiplied by Time.deltaTime to give lerp factors.
	/// </summary>
	public float distance, height, side, heightDamping, rotationDamping;

	public SmoothFollow()
	{
        // Only the damping values get defaults here, because Update overwrites distance and height
        // for every "cam" value from 0 to 5.
        heightDamping = 2f;
        rotationDamping = 3;
    }

	public virtual void Awake()
	{
		PlayerPrefs.SetInt("Vehicle", 1);
	}

	public virtual void Start()
	{
		PlayerPrefs.SetInt("change", 1);
		PlayerPrefs.SetInt("selectionOn", 0);
		PlayerPrefs.SetInt("targetfirst", 0);
		PlayerPrefs.SetInt("cam", 2);
		PlayerPrefs.SetInt("currentTruck", PlayerPrefs.GetInt("Vehicle"));
	}

	public virtual void set_truck_true(int i)
	{
	}

	public virtual void Update()
	{
		// While selectionOn is 1 the target is the object tagged "target" and the preset is forced
		// to 2. Otherwise, with targetfirst at 0, a "Vehicle" value from 1 to 10 picks
		// followpoints[Vehicle - 1], so the array needs at least that many entries. Any other
		// value leaves the target unchanged.
		if (PlayerPrefs.GetInt("selectionOn") == 1) {
			target = GameObject.FindGameObjectWithTag("target").transform;
			PlayerPrefs.SetInt("targetfirst", 0);
			PlayerPrefs.SetInt("cam", 2);
		} else if (PlayerPrefs.GetInt("targetfirst") == 0) {
			if (PlayerPrefs.GetInt("Vehicle") == 1) {
				target = followpoints[0].transform;
				// "change" is cleared on the first frame after it is set, so set_truck_true(0)
				// runs once per change rather than every frame.
				if (PlayerPrefs.GetInt("change") == 1) {
					PlayerPrefs.SetInt("change", 0);
					set_truck_true(0);
				}
			} else if (PlayerPrefs.GetInt("Vehicle") == 2) {
				target = followpoints[1].transform;
				if (PlayerPrefs.GetInt("change") == 1) {
					PlayerPrefs.SetInt("change", 0);
				}
			} else if (PlayerPrefs.GetInt("Vehicle") == 3) {
				target = followpoints[2].transform;
				if (PlayerPrefs.GetInt("change") == 1) {
					PlayerPrefs.SetInt("change", 0);
				}
			} else if (PlayerPrefs.GetInt("Vehicle") == 4) {
				target = followpoints[3].transform;
				if (PlayerPrefs.GetInt("change") == 1) {
					PlayerPrefs.SetInt("change", 0);
				}
			} else if (PlayerPrefs.GetInt("Vehicle") == 5) {
				target = followpoints[4].transform;
				if (PlayerPrefs.GetInt("change") == 1) {
					PlayerPrefs.SetInt("change", 0);
				}
			} else if (PlayerPrefs.GetInt("Vehicle") == 6) {
				target = followpoints[5].transform;
				if (PlayerPrefs.GetInt("change") == 1) {
					PlayerPrefs.SetInt("change", 0);
				}
			} else if (PlayerPrefs.GetInt("Vehicle") == 7) {
				target = followpoints[6].transform;
				if (PlayerPrefs.GetInt("change") == 1) {
					PlayerPrefs.SetInt("change", 0);
				}
			} else if (PlayerPrefs.GetInt("Vehicle") == 8) {
				target = followpoints[7].transform;
				if (PlayerPrefs.GetInt("change") == 1) {
					PlayerPrefs.SetInt("change", 0);
				}
			} else if (PlayerPrefs.GetInt("Vehicle") == 9) {
				target = followpoints[8].transform;
				if (PlayerPrefs.GetInt("change") == 1) {
					PlayerPrefs.SetInt("change", 0);
				}
			} else if (PlayerPrefs.GetInt("Vehicle") == 10) {
				target = followpoints[9].transform;
				if (PlayerPrefs.GetInt("change") == 1) {
					PlayerPrefs.SetInt("change", 0);
				}
			}
		}
		// A Transform tests false when null or destroyed, so nothing moves until a target exists.
		if (!target) {
			return;
		}
		// wantedAngle is computed before the presets below update side, so a new side shows one
		// frame later. wantedHeight, by contrast, is recomputed inside each preset.
		float wantedAngle = target.eulerAngles.y + side;
		float wantedHeight = target.position.y + height;
		float currentAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		// In presets 0 to 2, a selectionOn value of 1 adds 0.5 degrees to side every frame, so the
		// camera keeps circling the target. At 60 frames per second that is 30 degrees per second.
		if (PlayerPrefs.GetInt("cam") == 0) {
			distance = 10f;
			height = 1f;
			if (PlayerPrefs.GetInt("selectionOn") == 0) {
				side = 10f;
			} else {
				side += 0.5f;
			}
			wantedHeight = target.position.y + height;
		}
		if (PlayerPrefs.GetInt("cam") == 1) {
			distance = 22f;
			height = 22f;
			if (PlayerPrefs.GetInt("selectionOn") == 0) {
				side = -90f;
			} else {
				side += 0.5f;
			}
			wantedHeight = target.position.y + height;
		}
		if (PlayerPrefs.GetInt("cam") == 2) {
			// Vehicles 5 and up get a closer, lower view (10 back, 2.5 up) than vehicles 1 to 4
			// (15 back, 12.5 up).
			if (PlayerPrefs.GetInt("Vehicle") >= 5) {
				distance = 10f;
				height = 2.5f;
				if (PlayerPrefs.GetInt("selectionOn") == 0) {
					side = 0;
				} else {
					side += 0.5f;
				}
				wantedHeight = target.position.y + height;
			}
			if (PlayerPrefs.GetInt("Vehicle") < 5) {
				distance = 15f;
				height = 12.5f;
				if (PlayerPrefs.GetInt("selectionOn") == 0) {
					side = 0;
				} else {
					side += 0.5f;
				}
				wantedHeight = target.position.y + height;
			}
		}
		if (PlayerPrefs.GetInt("cam") == 3) {
			distance = 22f;
			height = 10f;
			side = 0;
			wantedHeight = target.position.y + height;
		}
		if (PlayerPrefs.GetInt("cam") == 4) {
			distance = 22f;
			height = 22f;
			side = 90f;
			wantedHeight = target.position.y + height;
		}
		if (PlayerPrefs.GetInt("cam") == 5) {
			distance = 22f;
			height = 20f;
			side = -180f;
			wantedHeight = target.position.y + height;
		}
		// With rotationDamping 3 and a 0.016 s frame, the angle covers 4.8% of the remaining gap
		// each frame, so it approaches the target yaw smoothly and never overshoots.
		currentAngle = Mathf.LerpAngle(currentAngle, wantedAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		Quaternion rotation = Quaternion.Euler(0f, currentAngle, 0f);
		// The camera starts at the target, steps distance units back along the damped yaw, then
		// takes the damped height. For example, yaw 0 and distance 15 put it 15 units along
		// negative z.
		transform.position = target.position;
		transform.position -= rotation * Vector3.forward * distance;
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		transform.LookAt(target);
	}

	public virtual void Main()
	{
	}
}
