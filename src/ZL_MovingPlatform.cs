using UnityEngine;

public class ZL_MovingPlatform : MonoBehaviour 
{
	//Determines the movement axis
	public MoveAxis PlatformMoveAxis;
	//Defines the minimum position
	public float minPos;
	//Defines the maximum position
	public float maxPos;
	//Determines whether we are going forward or not
	public bool movingForward = true;
	//Determines the movement speed
	public float moveSpeed = 1f;
	//Defines the wait time when the platform reaches the max position
	public float waitTime = 1f;
	//Counts down the wait time
	private float waitTimer = 1f;
	//Defines whether the platform is waiting
	private bool isWaiting = true;

	void Start () 
	{
		// The countdown starts from the inspector's waitTime, so the platform waits that long
		// before its first move.
		if(waitTimer != waitTime)
		{
			waitTimer = waitTime;
		}
	}
	
	/// <summary>
	/// The platform waits at each end for waitTime, then moves along one world axis until it passes
	/// maxPos or minPos, then waits again and reverses.
	/// </summary>
	void Update () 
	{
		//If the wait timer is greater than zero and we are waiting then we subract from the wait timer
		if(waitTimer > 0 && isWaiting)
		{
			waitTimer -= Time.deltaTime;
		}
		//If the wait time is less than zero while waiting, change the waiting state and reset the wait timer
		else if(waitTimer <= 0 && isWaiting)
		{
			isWaiting = false;
			waitTimer = waitTime;
		}
		//If we are not waiting and the timescale is greater than 0
		if(!isWaiting && Time.timeScale != 0)
		{
			//Switch between the different movement axis
			switch (PlatformMoveAxis)
			{
				//Move along the X axis and reset the direction when hitting the max position and the waiting is over
				case MoveAxis.X:
				
					if(movingForward)
					{
						// Position is compared in world space, while Translate moves in local
						// space, so minPos and maxPos only match the path when the platform is
						// unrotated.
						if(transform.position.x < maxPos)
				    	{
							transform.Translate(new Vector3(1f * moveSpeed * Time.deltaTime, 0,0));			
				    	}
						else
						{
							isWaiting = true;
							movingForward = false;
						}
					}
					else 
					{
						if(transform.position.x > minPos)
				    	{
							transform.Translate(new Vector3(-1f * moveSpeed * Time.deltaTime, 0,0));			
				    	}
						else
						{
							isWaiting = true;
							movingForward = true;
						}
					}
					// Clamped so the platform never overshoots a bound by a frame's step.
					transform.position = new Vector3(Mathf.Clamp(transform.position.x, minPos, maxPos), transform.position.y, transform.position.z);
					break;
				//Move along the Y axis and reset the direction when hitting the max position and the waiting is over
				case MoveAxis.Y:
					
					if(movingForward)
					{
						if(transform.position.y < maxPos)
				    	{
							transform.Translate(new Vector3(0, 1f * moveSpeed * Time.deltaTime, 0));		
				    	}
						else
						{
							isWaiting = true;
							movingForward = false;
						}
					}
					else 
					{
						
						if(transform.position.y > minPos)
				    	{
							transform.Translate(new Vector3(0, -1f * moveSpeed * Time.deltaTime, 0));			
				    	}
						else
						{
							isWaiting = true;
							movingForward = true;
						}
					}
					transform.position = new Vector3(transform.position.x, Mathf.Clamp(transform.position.y, minPos, maxPos), transform.position.z);
					break;
				//Move along the Z axis and reset the direction when hitting the max position and the waiting is over
				case MoveAxis.Z:
					
					if(movingForward)
					{
						if(transform.position.z < maxPos)
				    	{
							transform.Translate(new Vector3(0,0, 1f * moveSpeed * Time.deltaTime));			
				    	}
						else
						{
							isWaiting = true;
							movingForward = false;
						}
					}
					else 
					{
						if(transform.position.z > minPos)
				    	{
							transform.Translate(new Vector3(0,0, -1f * moveSpeed * Time.deltaTime));		
				    	}
						else
						{
							isWaiting = true;
							movingForward = true;
						}
					}
					
					transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Clamp(transform.position.z, minPos, maxPos));
					break;
			}
		}
	}
	
	//Enum to define the different movement axes
	public enum MoveAxis
	{
		X,
		Y,
		Z
	}
}
