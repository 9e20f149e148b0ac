/*
 * Rotates the object from mouse movement around its starting local rotation. It turns about up for
 * X and about right for Y, limiting each accumulated angle to its min and max. The scroll wheel
 * changes a sensitivity shared by all instances, and the cursor is hidden every frame.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour {

	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;
	/// <summary>
	/// Static, so a scroll change in one instance affects every MouseLook.
	/// </summary>
	public static float mouseSensitivity = 2.0f;
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	public float minimumY = -80F;
	public float maximumY = 80F;
	
	float rotationX = 0F;
	float rotationY = 0F;
	
	Quaternion originalRotation;
	
	void Update ()
	{

		mouseSensitivity += Input.GetAxis ("Mouse ScrollWheel")*4;
		// The wheel changes sensitivity by 4 per axis unit, kept between 1 and 10.
		mouseSensitivity = Mathf.Clamp (mouseSensitivity, 1, 10);
		Debug.Log (mouseSensitivity);

		Screen.showCursor = false;
		if (axes == RotationAxes.MouseXAndY)
		{
			rotationX += Input.GetAxis("Mouse X") * mouseSensitivity;
			rotationY += Input.GetAxis("Mouse Y") * mouseSensitivity;
			
			rotationX = ClampAngle (rotationX, minimumX, maximumX);
			rotationY = ClampAngle (rotationY, minimumY, maximumY);
			
			Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
			Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);
			
			// The angles are totals rather than per-frame steps and are applied on top of
			// originalRotation, so the limits hold relative to the pose at Start.
			transform.localRotation = originalRotation * xQuaternion * yQuaternion;
		}
		else if (axes == RotationAxes.MouseX)
		{
			rotationX += Input.GetAxis("Mouse X") * mouseSensitivity;
			rotationX = ClampAngle (rotationX, minimumX, maximumX);
			
			Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
			transform.localRotation = originalRotation * xQuaternion;
		}
		else
		{
			rotationY += Input.GetAxis("Mouse Y") * mouseSensitivity;
			rotationY = ClampAngle (rotationY, minimumY, maximumY);
			
			// The negated angle about right turns the same way as the positive angle about -right
			// in the combined mode.
			Quaternion yQuaternion = Quaternion.AngleAxis (-rotationY, Vector3.right);
			transform.localRotation = originalRotation * yQuaternion;
		}
	}
	
	void Start ()
	{
		if (rigidbody)
			rigidbody.freezeRotation = true;
		// Must run before the first Update, since every rotation is built from this value.
		originalRotation = transform.localRotation;
	}
	
	/// <summary>
	/// Wraps once by 360 and then clamps. For example, 370 becomes 10 and stays within -360 to 360,
	/// while a pitch of 100 with limits -80 and 80 becomes 80.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max)
	{
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp (angle, min, max);
	}
}
