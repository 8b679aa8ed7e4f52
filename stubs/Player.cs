// The engine's part, which Unity does from a scene (scenes are not written here): makes the
// follow points, the selection target and the camera, sets each key=value argument as a
// PlayerPrefs int, then runs the frames.
using System;
using UnityEngine;

GameObject[] points = new GameObject[10];
for (int i = 0; i < 10; i++) {
	points[i] = new GameObject();
	points[i].transform.position = new Vector3(40f * i + 20f, 0f, 10f * i);
	points[i].transform.eulerAngles = new Vector3(0f, 36f * i + 30f, 0f);
}
new GameObject { tag = "target" }.transform.position = new Vector3(0f, 0f, -40f);
SmoothFollow cam = new GameObject().AddComponent<SmoothFollow>();
cam.followpoints = points;
cam.Awake();
cam.Start();
foreach (string arg in args) {
	string[] pair = arg.Split('=');
	PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
}
// A fixed step, where Unity measures each frame's real time.
Time.deltaTime = 0.05f;
for (int frame = 1; frame <= 100; frame++) {
	cam.Update();
	if (frame % 10 == 1) {
		Vector3 p = cam.transform.position;
		Console.WriteLine("frame {0}: camera at ({1:F1}, {2:F1}, {3:F1}), heading {4:F1}", frame, p.x, p.y, p.z, cam.transform.eulerAngles.y);
	}
}
