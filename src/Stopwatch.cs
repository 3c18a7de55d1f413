using UnityEngine;

/// <summary>
/// Kind of watch: counting up or counting down.
/// </summary>
public enum WatchType{
	STOPWATCH,
	TIMER
}

public class Stopwatch : MonoBehaviour {
	
	public float seconds;///Seconds.
	public float minutes;///Minutes.
	
	///Bools for timer.
	private bool timerOn;
	private bool stopwatchOn;
	
	//GUI skin.
	public GUISkin StopwatchSkin;
	public Font StopwatchFont;
	public Color stopwatchColorBack;
	public Color stopwatchColorFront;
	private Rect stopwatchRectB;
	private Rect stopwatchRectF;
	
	///Stopwatch type.
	public WatchType watch_type = WatchType.TIMER;

	void Start()
	{
		// Placed at 38% of the screen width on the top edge, sized to a quarter of the width and a
		// quarter of the height.
		stopwatchRectB = new Rect(Screen.width*0.38f, 0, Screen.width*0.25f, Screen.height*0.25f);//0.38 x and 0.25 width, 0.25 height
		// The front label is offset from the back one to give a drop-shadow effect. OnSWGUI
		// rebuilds it with an offset of 2.
		stopwatchRectF = new Rect (stopwatchRectB.x + 1, stopwatchRectB.y + 1, stopwatchRectB.width, stopwatchRectB.height);
	}

	/// <summary>
	/// Updates based on the type of stopwatch.
	/// </summary>
	void Update () 
	{
		switch(watch_type)
		{
			case WatchType.TIMER:
				if(timerOn)
				{
					// Counts down in real frame time. Any overshoot below zero is dropped when the
					// next minute is borrowed.
					seconds -= 1 * Time.deltaTime;
					
					if (seconds <= 0)
					{
						if(minutes>0)
						{
							// Borrowing a minute sets seconds to 59.95 instead of 60. This keeps
							// it under the 59.99 rollover threshold below.
							seconds = 59.95f;
							minutes--;
							if (minutes < 0)
								minutes = 0;
						}
						else
						{
							seconds = 0;
							// The countdown ends at exactly 0:00, which is the state TimeExpired
							// reports as expired.
							timerOn = false;
						}
					}
						
					// Carries extra seconds into minutes when seconds were set to 59.99 or above
					// from outside.
					if (seconds >= 59.99f)
					{
						seconds = (seconds - 59.99f);
						minutes++;
					}
				} 
				break;
			case WatchType.STOPWATCH:
				if(stopwatchOn)
					{
						seconds += 1 * Time.deltaTime;
						
						if (seconds >= 59.99f)
						{
							// The stopwatch resets to 0 rather than keeping the overshoot, so each
							// minute drops up to one frame of time.
							seconds = 0;
							minutes++;
						}
					} 
				break;	
		}
	
	}
	/// <summary>
	/// Check to see if the timer is on.
	/// </summary>
	/// <returns>
	/// 	Bool value true if the timer is on, 
	/// 	false otherwise.
	/// </returns>
	public bool IsTimerOn()
	{
		return timerOn;
	}
	/// <summary>
	/// Start the timer...
	/// </summary>
	public void StartTimer()
	{
		timerOn = true;	
	}
	/// <summary>
	/// Stop the timer...
	/// </summary>
	public void StopTimer()
	{
		timerOn = false;
	}
	/// <summary>
	/// Reset the timer...
	/// </summary>
	public void ResetTimer()
	{
		// Only stops the timer. Unlike ResetStopwatch, it leaves minutes and seconds as they are.
		timerOn = false;
	}
	/// <summary>
	/// Check to see if the stopwatch is on.
	/// </summary>
	/// <returns>
	/// 	Bool value true if the stopwatch is on,
	///		false otherwise.
	/// </returns>
	public bool IsStopwatchOn()
	{
		return stopwatchOn;
	}
	/// <summary>
	/// Starts the stopwatch...
	/// </summary>
	public void StartStopwatch()
	{
		stopwatchOn = true;	
	}
	/// <summary>
	/// Stops the stopwatch...
	/// </summary>
	public void StopStopwatch()
	{
		stopwatchOn = false;
	}
	/// <summary>
	/// Resets the stopwatch to zero seconds and minutes and stops it.
	/// </summary>
	public void ResetStopwatch()
	{
		stopwatchOn = false;
		seconds = 0;
		minutes = 0;
	}
	/// <summary>
	/// Stores the internal bool isUsed so that stopwatch visibility can be changed easily.
	/// </summary>
	private bool isUsed = true;
	/// <summary>
	/// Method for hiding the timer.
	/// </summary>
	public void HideTimer()
	{
		isUsed = false;
	}
	/// <summary>
	/// Method for showing the timer.
	/// </summary>
	public void ShowTimer()
	{
		isUsed = true;
	}
	
	/// <summary>
	/// Get the time of the stopwatch.
	/// </summary>
	/// <param name="min">Receives the minutes.</param>
	/// <param name="sec">Receives the seconds.</param>
	public void GetTime(out float min, out float sec)
	{
		min = minutes;
		sec = seconds;
	}
	/// <summary>
	/// Checks to see if the timer has expired.  
	/// Requires the timer span has been set before testing.
	/// </summary>
	/// <returns>
	/// 	Bool value true if the timer has expired...
	/// 	Bool value false if the timer has not elapsed or not set.
	/// </returns>
	public bool TimeExpired()
	{
		// Only exactly 0:00 counts as expired, which the countdown produces when it ends. Negative
		// values return false.
		if (minutes == 0 && seconds == 0)
			return true;
		else if (seconds > 0 && minutes == 0)
			return false;
		else if (minutes > 0)
			return false;
		return false;
	}
	/// <summary>
	/// Changes the type of the stopwatch or timer.
	/// </summary>
	/// <param name="type">
	/// 	Type of stopwatch/timer.
	/// </param>
	public void ChangeWatchType(WatchType type)
	{
		watch_type = type;
	}
	/// <summary>
	/// Custom GUI for the Stopwatch/Timer class.
	/// </summary>
	public void OnSWGUI()
	{
		GUI.skin = StopwatchSkin;
		StopwatchSkin.label.font = StopwatchFont;
		if(isUsed)
		{
		    StopwatchSkin.label.normal.textColor = stopwatchColorBack;
			string sec;
			// Pads seconds to two digits. For example, 3.5 seconds shows as "1:03.50".
			if(System.Math.Round(seconds, 2) < 10)
				sec = "" + minutes + ":0" + seconds.ToString("f2");
			else
				sec = "" + minutes + ":" + seconds.ToString("f2");
			// The back-colour label is drawn first, then the front-colour label over it, offset by
			// 2 pixels.
			GUI.Label(stopwatchRectB, sec);
			stopwatchRectF = new Rect (stopwatchRectB.x + 2, stopwatchRectB.y + 2, stopwatchRectB.width, stopwatchRectB.height);
			StopwatchSkin.label.normal.textColor = stopwatchColorFront;
			string sec1;
			if(System.Math.Round(seconds, 2) < 10)
				sec1 = "" + minutes + ":0" + seconds.ToString("f2");
			else
				sec1 = "" + minutes + ":" + seconds.ToString("f2");
			GUI.Label(stopwatchRectF, sec1);
		}
	}
}
