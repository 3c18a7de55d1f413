using UnityEngine;

/// <summary>
/// Orbit camera: sits distance behind and height above the target, looking at it, and turns
/// around it with the right stick under joystick controls or with a drag under tilt.
/// </summary>
public class ZLMouseOrbit2 : MonoBehaviour {
	
	public Transform playerTarget;
	public float distance = 10f;
	public float height = 5f;
	public float orbitSpeed = 90f;
	private float orbitAngle;
	
	void LateUpdate(){
		if(playerTarget != null){
			MDGameManager gameManager = GameObject.FindWithTag("GameController").GetComponent<MDGameManager>();
			if(gameManager.joysticksActive){
				orbitAngle += gameManager.GetRightJoystickPosition().x * orbitSpeed * Time.deltaTime;
			}else{
				orbitAngle += Input.GetAxis("Mouse X") * orbitSpeed * Time.deltaTime;
			}
			transform.position = playerTarget.position + Quaternion.Euler(0, orbitAngle, 0) * new Vector3(0, height, -distance);
			transform.LookAt(playerTarget);
		}
	}
}
