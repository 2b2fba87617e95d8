using UnityEngine;
using System.Collections;

/// <summary>
/// Turns its object with the mouse while the right button is held and rotation is enabled: the
/// body turns left and right ("Mouse X"), the camera looks up and down ("Mouse Y").
/// </summary>
public class MouselookrightClick : MonoBehaviour {
	public enum RotationAxes{ MouseX, MouseY }
	public RotationAxes axes = RotationAxes.MouseX;
	public float sensitivity = 15F;

	bool mEnableRotation = true;
	public void SetEnableRotation(bool canrotate)
	{
		mEnableRotation = canrotate;
	}
	// Update is called once per frame
	void Update () {
		if(!mEnableRotation || !Input.GetMouseButton(1))
			return;
		if(axes == RotationAxes.MouseX)
			transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivity, 0);
		else
			transform.Rotate(-Input.GetAxis("Mouse Y") * sensitivity, 0, 0);
	}
}
