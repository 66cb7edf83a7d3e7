using UnityEngine;
using System;
using UnityEngine.UI;

// publicly available functions 
// StartTimer
// ResetTimer
// StopTimer


public class TimerScript : MonoBehaviour {
    public float _elapsedSeconds = 8.0f; //Countdown start time in seconds.
    public GameObject TimerText;
    Text timerText;
    public static bool isRunning; //This is your timer's state.  It will determine if your stopwatch is running or not.
    bool wasRunningLastUpdate; //This check allows you to record the time since the last update.
    float _timeLastUpdate;
    public bool timeOut;

    void Start() {
        timerText = TimerText.GetComponent<Text>();
        InvokeRepeating("updateTextMesh", 0, 0.2f);
        timerText.enabled = false;

    }

    public void StartTimer(){

        isRunning = true;
        timeOut = false;
        timerText.enabled = true;
        

    }

    public void ResetTimer()
    {

        _elapsedSeconds = 8.0f;
        timerText.enabled = false;


    }

    public void StopTimer()
    {
        isRunning = false;
        timeOut = true;
        _elapsedSeconds = 0.0f;
        timerText.text = "0:000";

    }
   
    
    
    
     
     
    void updateTextMesh()

      {
            if (false == isRunning)
            {
          
                wasRunningLastUpdate = false;
            } else {

            if (wasRunningLastUpdate)
                {
                //Time that elapsed since the last update
                float timeSinceUpdateWasCalled = Time.time - _timeLastUpdate;
                _elapsedSeconds -= timeSinceUpdateWasCalled;    
                }

                //Create a TimeSpan out of the elapsed seconds.
                TimeSpan ts = TimeSpan.FromSeconds(_elapsedSeconds);
                //Create our own string that is the seconds and milliseconds of the active countdown.
                string ourTimerString = string.Format(
                    "{0:D1}:{1:D3}",
                    ts.Seconds,
                    ts.Milliseconds
                );
                timerText.text = ourTimerString;
                _timeLastUpdate = Time.time;
                wasRunningLastUpdate = true;
            if(_elapsedSeconds<0.199){
        
                _elapsedSeconds = 0;
                StopTimer();
            }

            }
        }
      
    void Update() {
    
    }
        
    
   
    
}
