/*
 * Measures time since level load minus paused intervals. start is the reference time, and
 * paused_seconds accumulates the time spent between pause and resume. seconds caches the last
 * reading, so that reading is returned unchanged while the timer is paused or stopped. Toggle
 * reports true once per timeDelay interval, where timeDelay comes from SetTimeDuration; if it is
 * left at 0, every call while running returns true.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
		public bool isStarted;
		public bool isPaused;	
		private float timeDelay;
	
		private double start = -1;
		private double startTime = -1;
		private double seconds = -1;		
		
		private double start_paused_seconds = -1;
		private double paused_seconds = -1;
	
		public void reset() {
		
		isStarted=false;
			start_paused_seconds = 0;
			paused_seconds = 0;
			isPaused = false;
			start = Time.timeSinceLevelLoad;
			startTime = 0;
			
		}
	
		public void Stop() {
			reset();
			isPaused = false;
			isStarted=false;
		}
	
		public void StartTimer() {
			// A running timer is not restarted; call Stop or reset first.
			if (isStarted==true) {
				return;
			}
			reset();
			startTime = 0;
			start=Time.timeSinceLevelLoad;
			isStarted = true;
			isPaused = false;
		}
		
		/*	pause timer	*/
		public void pause() {
			start_paused_seconds = Time.timeSinceLevelLoad;
			isPaused = true;
		}
		
		/* resume timer	*/
		public void resume() {
			isPaused = false;
			paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
		}
		
		/*	set time duration	*/
		public void SetTimeDuration(float t) {
			timeDelay = t;
		}
		
		public void Increment(float t) {
			start+=t;
			if (start>Time.timeSinceLevelLoad) {
				reset();
			}
		}
		
		public void Decrement(float t) {
			start -=t;
			if (start<0) {
				reset();
			}
		}
		
		/*	get elapsed seconds	*/
		public int GetElapsedTime() {
			if (!isPaused && isStarted) {
				seconds = Time.timeSinceLevelLoad - start - paused_seconds;
				return (int)seconds;
			}
			return (int)seconds;
		}
		
		/*	get elapsed seconds	*/
		public float GetElapsedSeconds() {
			if (!isPaused && isStarted) {
				seconds = Time.timeSinceLevelLoad - start - paused_seconds;
				return (float)seconds;
			}
			return (float)seconds;
		}
		
		public bool Toggle() {
			if (!isPaused && isStarted) {
				seconds = Time.timeSinceLevelLoad - start - paused_seconds;
				// Example: with timeDelay 5, readings of 4.9 and then 5.2 return false and then
				// true. startTime then moves to 5.2, so the next true needs a reading of 10.2.
				if (seconds - startTime >= timeDelay) {
					startTime = seconds;
					return true;
				}
			return false;
			}
			return false;
		}	
}
